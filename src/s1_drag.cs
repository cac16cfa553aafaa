/*
 * Lets the player drag a sprite with the mouse and chooses, from the object's tag or name, what a
 * press, a drag and a release do to it. Start records the resting position and sorting orders, and
 * OnMouseDown raises the sprite above others, pauses its iTween motion and shows a hint sprite.
 * OnMouseDrag moves it, and when it reaches a target region it snaps it into place and removes
 * this component. OnMouseUp puts anything still draggable back where it started. Handling of
 * "items" branches further on GameManager.Instance.selBtn, and s1_Lipstick.itemCounter picks which
 * "p" particle system is stopped and replayed; each handler ends by raising its matching public
 * event.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Unity sends OnMouseDown, OnMouseDrag and OnMouseUp only to objects with a collider, so the
/// attribute makes sure one exists; the snap code for parts and item3front destroys it to end all
/// further mouse input.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class s1_drag : MonoBehaviour
{
    /// <summary>
    /// Only its z is read, as the depth passed to ScreenToWorldPoint in OnMouseDown and
    /// OnMouseDrag.
    /// </summary>
    Vector3 screenPoint;
    /// <summary>
    /// Gap between the object and the pointer at press time, added back on every drag frame so the
    /// sprite keeps the point where it was grabbed. For example, with the object at (2,1) and the
    /// pointer at (1.5,1) the offset is (0.5,0); if the pointer then moves to (3,2), the object
    /// goes to (3.5,2).
    /// </summary>
    Vector3 offset;
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;
    /// <summary>
    /// Resting position and sorting order recorded in Start; each release branch writes them back.
    /// </summary>
    public Vector3 pos;
    public int sort_ord;
    /// <summary>
    /// Original sorting orders of the first two children, indexed by child position; every entry
    /// stays 0 when Start skips the capture.
    /// </summary>
    int[] childOrder = new int[2];


    void Start()
    {

        pos = gameObject.transform.position;
        sort_ord = gameObject.GetComponent<SpriteRenderer>().sortingOrder;

        // When selBtn is 2 nothing is captured, so each childOrder entry stays 0 for the later +61
        // and restore steps.
        if (gameObject.transform.childCount > 0 && GameManager.Instance.selBtn != 2)
        {

            for (int i = 0; i < gameObject.transform.childCount; i++)
            {

                childOrder[i] = gameObject.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingOrder;

            }

        }



    }
        
    /// <summary>
    /// Snaps first_object onto second_object when it lies strictly within 0.5 world units of it on
    /// both x and y. For example, first at (1.2,3.0) and second at (1.0,3.3) differ by 0.2 and 0.3,
    /// so the snap happens; a difference of exactly 0.5 on either axis does not.
    /// </summary>
    void place_sprites(string first_object, string second_object)
    {
        if (GameObject.Find(first_object).transform.position.x > GameObject.Find(second_object).transform.position.x - 0.5f)
        {
            if (GameObject.Find(first_object).transform.position.y > GameObject.Find(second_object).transform.position.y - 0.5f)
            {
                if (GameObject.Find(first_object).transform.position.x < GameObject.Find(second_object).transform.position.x + 0.5f)
                {
                    if (GameObject.Find(first_object).transform.position.y < GameObject.Find(second_object).transform.position.y + 0.5f)
                    {
                        // Removing the script and its collider stops any later OnMouseUp from
                        // returning the dragged object to pos. The object is left fully
                        // transparent, while second_object turns opaque, grows to scale 1 with an
                        // elastic ease and is moved under the "parts" parent.
                        Destroy(GameObject.Find(first_object).GetComponent<s1_drag>());
                        Destroy(GameObject.Find(first_object).GetComponent<BoxCollider>());
                        iTween.Stop(GameObject.Find(first_object));
                        GameObject.Find(first_object).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                        GameObject.Find(second_object).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                        GameObject.Find(second_object).transform.DOScale(new Vector3(1, 1, 1), .5f).SetEase(Ease.OutElastic);
                        GameObject.Find(second_object).transform.parent = GameObject.Find("parts").transform;
                        SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
                    }
                }
            }
        }
    }

    void OnMouseDown()
    {
        // Records the grab offset before any branch runs, so every tag drags without a jump.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        if (transform.tag == "items")
        {

            if (gameObject.transform.childCount > 0)
            {

                for (int i = 0; i < gameObject.transform.childCount; i++)
                {

                    // Adds 50 to each stored order so the children draw above the scene while
                    // keeping their order among themselves; orders 3 and 4 become 53 and 54.
                    gameObject.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingOrder = childOrder[i] + 50;

                }
				
            }
            SoundManager.instance.PlayEffect(SoundManager.instance.whistle);

            // Holds the object's iTween animation while it is held; OnMouseUp resumes it.
            iTween.Pause(this.gameObject);
            GameObject.Find("pointer").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
		

            if (GameManager.Instance.selBtn == 1)
            {

                gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;



            }

            if (GameManager.Instance.selBtn == 2)
            {


                if (gameObject.transform.childCount > 0)
                {

                    gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;

                    for (int i = 0; i < gameObject.transform.childCount; i++)
                    {

                        // With selBtn 2, childOrder holds zeros, so each child gets 61, one above
                        // the body's 60.
                        gameObject.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingOrder = childOrder[i] + 61;

                    }

                }

                if (transform.name == "item1")
                {
                    // For item1, child 0 slides 10 local units down over 0.5 seconds after a 0.1
                    // second delay.
                    gameObject.transform.GetChild(0).DOLocalMove(new Vector3(0, -10f, 1), 0.5f).SetDelay(.1f).SetEase(Ease.Linear);
                }
            }
            if (GameManager.Instance.selBtn == 3)
            {

                if (gameObject.transform.childCount > 0)
                {

                    gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;

                    for (int i = 0; i < gameObject.transform.childCount; i++)
                    {

                        gameObject.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingOrder = childOrder[i] + 50;

                    }

                }

                if (transform.name == "item2")
                {

                    if (gameObject.transform.childCount > 0)
                    {

                        gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;

                        for (int i = 0; i < gameObject.transform.childCount; i++)
                        {

                            gameObject.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingOrder = childOrder[i] + 50;

                        }

                    }

                    // item2 needs at least two children: child 1 is set to 61 and then slides the
                    // same way as item1's child.
                    gameObject.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 61;

                    gameObject.transform.GetChild(1).DOLocalMove(new Vector3(0, -10f, 1), 0.5f).SetDelay(.1f).SetEase(Ease.Linear);
                }
            }

            if (GameManager.Instance.selBtn == 4)
            {

                gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;

                for (int i = 0; i < gameObject.transform.childCount; i++)
                {

                    // With selBtn 4 every child gets 61 whatever its stored order.
                    gameObject.transform.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 61;

                }
            }

            // The particle system is found by name, so an itemCounter of 2 stops "p2"; OnMouseUp
            // plays it again.
            GameObject.Find("p" + s1_Lipstick.itemCounter).GetComponent<ParticleSystem>().Stop();
        }

        // Molds and parts become triggers only while they are held; release switches them back.
        if (transform.tag == "molds")
        {
            iTween.Pause(this.gameObject);
            GameObject.Find("pointer_5").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
            gameObject.GetComponent<BoxCollider>().isTrigger = true;
        }
        if (transform.name == "weldmachine")
        {
            iTween.Pause(this.gameObject);
            gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            SoundManager.instance.PlayLoop(SoundManager.instance.sparkSound);
            // The "Flame" collider becomes a trigger only while the welder is held; release sets it
            // back.
            GameObject.Find("Flame").GetComponent<BoxCollider>().isTrigger = true;
        }

        if (transform.tag == "parts")
        {
            iTween.Pause(this.gameObject);

            // The companion object's name is this name with "a" appended, so "part3" pairs with
            // "part3a"; at half opacity it marks where to drop.
            string searchparts = transform.name + "a";		
            GameObject.Find(searchparts).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, .5f);
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
            gameObject.GetComponent<BoxCollider>().isTrigger = true;
        }

        if (transform.name == "item3front")
        {
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
            GameObject.Find("pointer").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            GameObject.Find("pointer_dropper").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        }

        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    void OnMouseDrag()
    {
        // Uses the same depth as OnMouseDown so the pointer and the offset stay in the same space.
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 objPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

        // z is forced to 0 so the sprite stays on the z = 0 plane whatever depth the conversion
        // returns.
        gameObject.transform.position = new Vector3(objPosition.x, objPosition.y, 0);

        // Items and item3front share one snap rectangle, with x between -5.67 and -3.25 and y
        // between -0.56 and 0.89, all bounds exclusive. A position of (-4.0, 0.2) snaps; (-3.0,
        // 0.2) does not.
        if (transform.tag == "items")
        {
            if (gameObject.transform.position.x > -5.67f)
            {
                if (gameObject.transform.position.y > -0.56f)
                {
                    if (gameObject.transform.position.x < -3.25f)
                    {
                        if (gameObject.transform.position.y < 0.89f)
                        {
                            // Destroy takes effect at the end of the frame, so the rest of this
                            // handler, including ActionMoveEvent, still runs. After that no
                            // OnMouseUp reaches this script, so the item keeps the snapped
                            // localPosition instead of returning to pos.
                            Destroy(gameObject.GetComponent<s1_drag>());

                            GameObject.Find("pointer").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                            GameObject.Find("p" + s1_Lipstick.itemCounter).GetComponent<ParticleSystem>().Stop();
                            SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
                            // Integer Random.Range excludes its upper bound, so one of "hit1" to
                            // "hit3" plays.
                            GameObject.Find("hit" + Random.Range(1, 4)).GetComponent<ParticleSystem>().Play();

                            if (GameManager.Instance.selBtn == 1)
                            {

                                // With selBtn 1, the item is placed higher when itemCounter is 3,
                                // and "butter" is put at order 12, between the body at 11 and the
                                // children at 21; otherwise the body goes to 20 and a dripping
                                // loop starts.
                                if (s1_Lipstick.itemCounter == 3)
                                {

                                    gameObject.transform.localPosition = new Vector3(2.03f, 2.25f);
                                    gameObject.GetComponent<SpriteRenderer>().sortingOrder = 11;

                                    for (int i = 0; i < gameObject.transform.childCount; i++)
                                    {

                                        gameObject.transform.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 21;
                                    }

                                    GameObject.Find("butter").GetComponent<SpriteRenderer>().sortingOrder = 12;

                                }
                                else
                                {
                                    gameObject.transform.localPosition = new Vector3(2.03f, 1.90f);
                                    gameObject.GetComponent<SpriteRenderer>().sortingOrder = 20;

                                    for (int i = 0; i < gameObject.transform.childCount; i++)
                                    {

                                        gameObject.transform.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 21;
                                    }

                                    SoundManager.instance.PlayLoop(SoundManager.instance.drippingSound);
                                }

                                // Each selBtn branch ends by passing the snapped object to
                                // s1_Lipstick.itemRotate.
                                GameObject.Find("s1_Lipstick").GetComponent<s1_Lipstick>().itemRotate(gameObject);
                            }

                            if (GameManager.Instance.selBtn == 2)
                            {

                                gameObject.transform.localPosition = new Vector3(2.03f, 2.07f);
                                gameObject.GetComponent<SpriteRenderer>().sortingOrder = 11;
                                GameObject.Find("s1_Lipstick").GetComponent<s1_Lipstick>().itemRotate(gameObject);

                            }

                            if (GameManager.Instance.selBtn == 3)
                            {
                                gameObject.transform.localPosition = new Vector3(2.03f, 2.07f);
                                gameObject.GetComponent<SpriteRenderer>().sortingOrder = 11;
                                GameObject.Find("s1_Lipstick").GetComponent<s1_Lipstick>().itemRotate(gameObject);

                            }

                            if (GameManager.Instance.selBtn == 4)
                            {
                                // selBtn 4 uses its own snap point, further left than the other
                                // modes.
                                gameObject.transform.localPosition = new Vector3(1.6f, 2.17f);
                                gameObject.GetComponent<SpriteRenderer>().sortingOrder = 11;
                                GameObject.Find("s1_Lipstick").GetComponent<s1_Lipstick>().itemRotate(gameObject);

                            }
                        }
                    }
                }
            }
        }


        if (transform.name == "item3front")
        {
            if (gameObject.transform.position.x > -5.67f)
            {
                if (gameObject.transform.position.y > -0.56f)
                {
                    if (gameObject.transform.position.x < -3.25f)
                    {
                        if (gameObject.transform.position.y < 0.89f)
                        {
                            // item3front also loses its collider, locks at local (4.21, 2.04) with
                            // order 16, and is handed to s1_Lipstick.liquidDrop.
                            Destroy(gameObject.GetComponent<s1_drag>());
                            Destroy(gameObject.GetComponent<BoxCollider>());
                            gameObject.transform.localPosition = new Vector3(4.21f, 2.04f);
                            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 16;

                            GameObject.Find("pointer").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                            GameObject.Find("pointer_dropper").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                            GameObject.Find("p" + s1_Lipstick.itemCounter).GetComponent<ParticleSystem>().Stop();
                            GameObject.Find("s1_Lipstick").GetComponent<s1_Lipstick>().liquidDrop(gameObject);
                        }
                    }
                }
            }
        }

        if (transform.tag == "parts")
        {
            // Parts are tested every drag frame against their "a" companion; place_sprites does
            // the snap when they are close enough.
            place_sprites(transform.name, transform.name + "a");
        }

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    void OnMouseUp()
    {
        // The cursor is made visible on every release, whatever the tag.
        Cursor.visible = true;
        if (transform.tag == "items")
        {

            if (gameObject.transform.childCount > 0)
            {

                for (int i = 0; i < gameObject.transform.childCount; i++)
                {
                    // Logs each stored order to the console before it is written back.
                    print(childOrder[i]);
                    gameObject.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingOrder = childOrder[i];

                }

            }

            // With selBtn 2 the children get a fixed 16, replacing the zeros just restored from
            // childOrder.
            if (GameManager.Instance.selBtn == 2)
            {
                if (gameObject.transform.childCount > 0)
                {

                    for (int i = 0; i < gameObject.transform.childCount; i++)
                    {
                        print(childOrder[i]);
                        gameObject.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 16;

                    }

                }

            }
            // Undoes the press: resumes iTween, restores the body order and resting position,
            // replays the "p" particle system and hides the pointer.
            iTween.Resume(this.gameObject);
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
            gameObject.transform.position = pos;

            GameObject.Find("p" + s1_Lipstick.itemCounter).GetComponent<ParticleSystem>().Play();

            GameObject.Find("pointer").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        }

        if (transform.tag == "molds")
        {
            iTween.Resume(this.gameObject);
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
            gameObject.transform.position = pos;
            // Turning the trigger off again reverses the switch made on press.
            gameObject.GetComponent<BoxCollider>().isTrigger = false;
            GameObject.Find("pointer_5").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        }
        if (transform.name == "weldmachine")
        {
            iTween.Resume(this.gameObject);
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
            gameObject.transform.position = pos;
            GameObject.Find("Flame").GetComponent<BoxCollider>().isTrigger = false;
            gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            // Ends the spark loop started on press, at the same time the child sprite is hidden
            // again.
            SoundManager.instance.StopLoop();
        }
        if (transform.tag == "parts")
        {
            iTween.Resume(this.gameObject);
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
            gameObject.transform.position = pos;
            gameObject.GetComponent<BoxCollider>().isTrigger = false;

            string searchparts2 = transform.name + "a";
            // Hides the drop guide that the press showed at half opacity.
            GameObject.Find(searchparts2).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

        }

        if (transform.name == "item3front")
        {
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = sort_ord;
            // Child 0 gets a fixed order of 10 rather than a stored value, and the dropper pointer
            // is shown again, reversing what the press did.
            gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 10;
            gameObject.transform.position = pos;
            gameObject.GetComponent<BoxCollider>().isTrigger = false;
            GameObject.Find("pointer").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            GameObject.Find("pointer_dropper").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        }

        // The events fire after all tag handling, so subscribers see the final position and
        // orders; with no subscribers the null checks skip them.
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }

    }
}
