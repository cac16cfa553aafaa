/*
 * Runs one cosmetics-making scene, picked by GameManager.Instance.selBtn (1 to 4), as a long chain
 * of tween callbacks and coroutines. Start shows the selected ingredient set and calls dragItems,
 * which makes one ingredient draggable at a time. Each pour runs itemRotate, pourIng, chemFill,
 * itemOut and then dragItems again, and itemCounter holds the shared step number. After the Start
 * button, tapStart and bowlMixing blend the bowl, and then valves 1 to 4 drive the later stages in
 * a fixed order through tapValve, each valve enabled only when the step before it ends. Update
 * polls the child counts of three containers and fires each stage once behind a bool, and selBtn 2
 * adds a drag mini game on weldmachine and parts before valve 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class s1_Lipstick : MonoBehaviour
{

    /// <summary>
    /// Step number of the ingredient sequence, read by dragItems, pourIng and chemFill. It is
    /// static, so there is one value for all instances and it outlives a scene load. Start resets
    /// it to 0 and each dragItems call adds 1.
    /// </summary>
    public static int itemCounter = 0;
    /// <summary>
    /// The item most recently passed to itemRotate. chemFill turns it back upright and itemOut
    /// throws it out, so it must be set before either of them runs.
    /// </summary>
    GameObject pouringItem;
    /// <summary>
    /// Only the selBtn 1, itemCounter 1 pour uses obj1 and item1, toggled in pourIng and chemFill.
    /// No other branch touches them.
    /// </summary>
    public GameObject obj1;
    public GameObject item1;
    /// <summary>
    /// Set once three molds sit in moldCount, so the Update check that ends mold picking runs one
    /// time only. Update runs every frame and would otherwise restart the tweens and Destroy calls
    /// each frame.
    /// </summary>
    bool moldsPicked;

    /// <summary>
    /// Index into moldNumber of the next mold to fill, 0 for a new instance. showMoldsToFill reads
    /// it, adds 1 per mold and ends the stage once it passes 2, so exactly indices 0, 1 and 2 are
    /// used.
    /// </summary>
    int arrayIndexCount;

	/// <summary>
	/// Mold ids indexed by arrayIndexCount to build the mold and fill sprite paths; for example an
	/// entry 5 loads mold5 and fill5. This class only reads it, so it must hold entries at indices
	/// 0 to 2 by the time showMoldsToFill runs.
	/// </summary>
	public static List<int> moldNumber=new List<int>();

    /// <summary>
    /// There is one selection, particle and bowl object per selBtn value. Start activates the three
    /// with the matching number and hides the other nine.
    /// </summary>
    public GameObject items_selection1;
    public GameObject items_selection2;
    public GameObject items_selection3;
    public GameObject items_selection4;

    public GameObject items1_particles;
    public GameObject items2_particles;
    public GameObject items3_particles;
    public GameObject items4_particles;

    public GameObject bowl1;
    public GameObject bowl2;
    public GameObject bowl3;
    public GameObject bowl4;

    /// <summary>
    /// rack1 and actualMold1 serve selBtn 1 to 3, and rack2 and actualMold2 serve selBtn 4. Every
    /// later mold step branches on selBtn 4 to pick which mold it moves.
    /// </summary>
    public GameObject rack1;
    public GameObject rack2;

    public GameObject actualMold1;
    public GameObject actualMold2;

    /// <summary>
    /// One-shot guards for the crack and parts checks in Update, working like moldsPicked.
    /// </summary>
    bool cracksWelded,partsPlaced;

    // Use this for initialization
    void Start()
    {
        // Reset here because the static value survives scene loads. dragItems needs it to start at
        // 0 so its first call moves to item 1.
        itemCounter = 0;
        moldsPicked = false;

        cracksWelded = false;
        partsPlaced = false;

		// The Start button and all four valves begin disabled, and later steps enable them one at
		// a time: Start after the last ingredient, valve1 after mixing, valve2 after bowlHeat,
		// valve3 in showPointer3 and valve4 in pourMixture. A press can only come at its turn.
		GameObject.Find ("Start").GetComponent<tk2dButton> ().enabled = false;
        for (int i = 1; i < 5; i++)
        {
            GameObject.Find("valve" + i).GetComponent<tk2dButton>().enabled = false;
        }

		// Fixes the main camera's projection to a 3:2 width-to-height ratio, whatever the screen
		// shape.
		Camera.main.aspect = 1.5f;

		TsAdsManager.ShowAdmobInterstitial ();

		// Loads the background by selBtn; selBtn 3, for example, loads the Resources path
		// backgrounds/bg3. If no such sprite exists, Load returns null and the renderer shows
		// nothing.
		GameObject.Find ("bg").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("backgrounds/bg" + GameManager.Instance.selBtn);


        /*------------items ON-OFF-------------*/

        if (GameManager.Instance.selBtn == 1)
        {
            // The four selBtn branches differ only in which set is active and, for selBtn 4, in
            // using rack2 and actualMold2. A selBtn outside 1 to 4 matches none, so nothing is
            // shown and dragItems is never called.
            items_selection1.SetActive(true);
            items1_particles.SetActive(true);
            bowl1.SetActive(true);

            items_selection2.SetActive(false);
            items2_particles.SetActive(false);
            bowl2.SetActive(false);

            items_selection3.SetActive(false);
            items3_particles.SetActive(false);
            bowl3.SetActive(false);

            items_selection4.SetActive(false);
            items4_particles.SetActive(false);
            bowl4.SetActive(false);

            rack1.SetActive(true);
            rack2.SetActive(false);

            actualMold1.SetActive(true);
            actualMold2.SetActive(false);

            // The three items pop in with delays of 0.1, 0.3 and 0.5 s over 0.7 s each. Only
            // item3's tween calls dragItems, so dragging starts about 1.2 s in, after all three
            // have landed. These Finds come after the SetActive calls because GameObject.Find
            // returns only active objects.
            GameObject.Find("item1").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.1f).SetEase(Ease.OutElastic);
            GameObject.Find("item2").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.OutElastic);
            GameObject.Find("item3").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.5f).SetEase(Ease.OutElastic).OnComplete(() =>
            {
                dragItems();
            });
        }

        if (GameManager.Instance.selBtn == 2)
        {
            items_selection2.SetActive(true);
            items2_particles.SetActive(true);
            bowl2.SetActive(true);

            items_selection1.SetActive(false);
            items1_particles.SetActive(false);
            bowl1.SetActive(false);

            items_selection3.SetActive(false);
            items3_particles.SetActive(false);
            bowl3.SetActive(false);

            items_selection4.SetActive(false);
            items4_particles.SetActive(false);
            bowl4.SetActive(false);

            rack1.SetActive(true);
            rack2.SetActive(false);

            actualMold1.SetActive(true);
            actualMold2.SetActive(false);

            GameObject.Find("item1").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.1f).SetEase(Ease.OutElastic);
            GameObject.Find("item2").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.OutElastic);
            GameObject.Find("item3").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.5f).SetEase(Ease.OutElastic).OnComplete(() =>
            {
                dragItems();
            });
        }

        if (GameManager.Instance.selBtn == 3)
        {
            items_selection3.SetActive(true);
            items3_particles.SetActive(true);
            bowl3.SetActive(true);

            items_selection2.SetActive(false);
            items2_particles.SetActive(false);
            bowl2.SetActive(false);

            items_selection1.SetActive(false);
            items1_particles.SetActive(false);
            bowl1.SetActive(false);

            items_selection4.SetActive(false);
            items4_particles.SetActive(false);
            bowl4.SetActive(false);

            rack1.SetActive(true);
            rack2.SetActive(false);

            actualMold1.SetActive(true);
            actualMold2.SetActive(false);

            GameObject.Find("item1").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.1f).SetEase(Ease.OutElastic);
            GameObject.Find("item2").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.OutElastic);
            GameObject.Find("item3").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.5f).SetEase(Ease.OutElastic).OnComplete(() =>
            {
                dragItems();
            });
        }

        if (GameManager.Instance.selBtn == 4)
        {
            items_selection4.SetActive(true);
            items4_particles.SetActive(true);
            bowl4.SetActive(true);

            items_selection2.SetActive(false);
            items2_particles.SetActive(false);
            bowl2.SetActive(false);

            items_selection3.SetActive(false);
            items3_particles.SetActive(false);
            bowl3.SetActive(false);

            items_selection1.SetActive(false);
            items1_particles.SetActive(false);
            bowl1.SetActive(false);

            // Only selBtn 4 swaps to rack2 and actualMold2.
            rack1.SetActive(false);
            rack2.SetActive(true);

            actualMold1.SetActive(false);
            actualMold2.SetActive(true);

            GameObject.Find("item1").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.1f).SetEase(Ease.OutElastic);
            GameObject.Find("item2").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.OutElastic);
            GameObject.Find("item3").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.5f).SetEase(Ease.OutElastic).OnComplete(() =>
            {
                dragItems();
            });
        }

    }

    /// <summary>
    /// Advances itemCounter and readies the next ingredient. Trace: Start's call makes it 1 and
    /// enables item1, and each itemOut callback moves it to 2, 3 and then 4. Any value over 3 ends
    /// the sequence by showing pointer1 and enabling Start, which tapStart needs. For 1 to 3 it
    /// plays particle p&lt;n&gt; and adds s1_drag to item&lt;n&gt;.
    /// </summary>
    void dragItems()
    {
        itemCounter++;
        if (itemCounter > 3)
        {
            print("end");
            GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			GameObject.Find ("Start").GetComponent<tk2dButton> ().enabled = true;
        }
        else if (itemCounter == 3)
        {
            // For selBtn 4 the third ingredient is item3front, not item3. Once liquidDrop runs,
            // dropperFill and item3Out end the sequence and enable Start themselves, so dragItems
            // is not called again and itemCounter stays at 3.
            if (GameManager.Instance.selBtn == 4)
            {
                print("item 3 drag changes");
                GameObject.Find("item3front").AddComponent<s1_drag>();
                GameObject.Find("pointer_dropper").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            }
            else {
                GameObject.Find("p" + itemCounter).GetComponent<ParticleSystem>().Play();
                GameObject.Find("item" + itemCounter).AddComponent<s1_drag>();
            }
        }
        else
        {
            GameObject.Find("p" + itemCounter).GetComponent<ParticleSystem>().Play();
            GameObject.Find("item" + itemCounter).AddComponent<s1_drag>();
        }

    }

    /// <summary>
    /// Tips the dropped item over, then pours. pouringItem keeps the item so chemFill and itemOut can
    /// rotate it back and throw it out later. Every selBtn branch is the same tween.
    /// </summary>
    public void itemRotate(GameObject item)
    {
        // Stored before the tween so that chemFill and itemOut, which run later, act on this same
        // object. A second call before they finish would replace it.
        pouringItem = item;
        // Each branch waits 0.2 s, turns the item to -106 degrees about z over 0.5 s and then
        // calls pourIng, so the pour starts 0.7 s after this call. A selBtn outside 1 to 4 leaves
        // the item unrotated and never pours.
        if (GameManager.Instance.selBtn == 1)
        {

            item.transform.DORotate(new Vector3(0f, 0f, -106f), 0.5f).SetEase(Ease.InOutElastic).SetDelay(0.2f).SetEase(Ease.InOutElastic).OnComplete(() =>
            {
                pourIng();
            });
        }

        if (GameManager.Instance.selBtn == 2)
        {
            item.transform.DORotate(new Vector3(0f, 0f, -106f), 0.5f).SetEase(Ease.InOutElastic).SetDelay(0.2f).SetEase(Ease.InOutElastic).OnComplete(() =>
            {
                pourIng();
            });
        }

        if (GameManager.Instance.selBtn == 3)
        {
            item.transform.DORotate(new Vector3(0f, 0f, -106f), 0.5f).SetEase(Ease.InOutElastic).SetDelay(0.2f).SetEase(Ease.InOutElastic).OnComplete(() =>
            {
                pourIng();
            });
        }

        if (GameManager.Instance.selBtn == 4)
        {
            item.transform.DORotate(new Vector3(0f, 0f, -106f), 0.5f).SetEase(Ease.InOutElastic).SetDelay(0.2f).SetEase(Ease.InOutElastic).OnComplete(() =>
            {
                pourIng();
            });
        }
    }

    /// <summary>
    /// Starts the dropper pour. Particle par3 and the dripping loop run until dropperFill stops
    /// both.
    /// </summary>
    public void liquidDrop(GameObject dropper)
    {
        GameObject.Find("par3").GetComponent<ParticleSystem>().Play();
        SoundManager.instance.PlayLoop(SoundManager.instance.drippingSound);
        StartCoroutine(dropperFill());
    }

    IEnumerator dropperFill()
    {
        // Gives the drip particle 0.7 s before the bowl starts to fill.
        yield return new WaitForSeconds(0.7f);

        // Each pass grows oilinbowl by 0.1 per second of frame time at a fixed width of 0.4 and
        // shrinks the dropper's first child by the same amount, so the liquid seems to move from
        // dropper to bowl. WaitForSeconds(0.001) resumes no sooner than the next frame, so this is
        // about one step per frame. From height 0, passing 0.15 takes about 1.5 s.
        while (GameObject.Find("oilinbowl").GetComponent<SpriteRenderer>().size.y <= 0.15f)
        {
            GameObject.Find("oilinbowl").GetComponent<SpriteRenderer>().size = new Vector3(0.4f, GameObject.Find("oilinbowl").GetComponent<SpriteRenderer>().size.y + .1f * Time.deltaTime);
            GameObject.Find("item3front").transform.GetChild(0).GetComponent<SpriteRenderer>().size = new Vector3(0.07f, GameObject.Find("item3front").transform.GetChild(0).GetComponent<SpriteRenderer>().size.y - .1f * Time.deltaTime);
            yield return new WaitForSeconds(0.001f);
        }

        print("transparent chem poured");
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
        GameObject.Find("task").GetComponent<ParticleSystem>().Play();
        // The loop sound and par3 stop only after the fill ends, while the cheer and task particle
        // mark the step done.
        SoundManager.instance.StopLoop();
        GameObject.Find("par3").GetComponent<ParticleSystem>().Stop();

        // Bounces item3front to local (0, 0.28, 1) with two jumps of power 1 over 1 s. item3Out
        // then removes item3 and ends the ingredient stage.
        GameObject.Find("item3front").transform.DOLocalJump(new Vector3(0f, 0.28f, 1f), 1f, 2, 1f).SetDelay(0.2f).SetEase(Ease.Flash).OnComplete(() =>
        {
            item3Out();
        });
    }

    /// <summary>
    /// Starts the pour for the current ingredient. Which particle, sound and bowl sprite are used
    /// depends on both selBtn and itemCounter. Every branch ends in chemFill, which reads the same
    /// two values again.
    /// </summary>
    void pourIng()
    {
        // itemCounter is 1 to 3 here, set by the dragItems call that made this item draggable. It
        // does not change until itemOut calls dragItems again, so chemFill sees the same value.
        if (GameManager.Instance.selBtn == 1)
        {
            if (itemCounter == 1)
            {
                // Lipstick item 1 swaps in obj1 while pouring, and chemFill swaps item1 back once
                // the water is in.
                obj1.SetActive(true);
                item1.SetActive(false);
                // Particle par<n> runs during the pour and chemFill stops it; for example,
                // itemCounter 2 plays and later stops par2.
                GameObject.Find("par" + itemCounter).GetComponent<ParticleSystem>().Play();
                SoundManager.instance.PlayLoop(SoundManager.instance.drippingSound);
                StartCoroutine(chemFill());
            }

            if (itemCounter == 2)
            {
                GameObject.Find("par" + itemCounter).GetComponent<ParticleSystem>().Play();
                SoundManager.instance.PlayLoop(SoundManager.instance.drippingSound);
                StartCoroutine(chemFill());
            }

            if (itemCounter == 3)
            {
                // Butter is parented to bowl so the local move below is in bowl space. After 0.3 s
                // it is turned upright and slid to (0.03, -0.03) over 1 s, and no particle or loop
                // sound is started.
                GameObject.Find("butter").transform.parent = GameObject.Find("bowl").transform;
                GameObject.Find("butter").transform.DORotate(new Vector3(0f, 0f, -0f), 1.0f).SetDelay(0.3f).SetEase(Ease.Linear);
                GameObject.Find("butter").transform.DOLocalMove(new Vector3(0.03f, -0.03f, 1f), 1.0f).SetDelay(0.3f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    // Butter has no fill loop. chemFill only rotates it back and throws it out.
                    StartCoroutine(chemFill());
                });
            }
        }

        if (GameManager.Instance.selBtn == 2)
        {
            if (itemCounter == 1)
            {
                GameObject.Find("par" + itemCounter).GetComponent<ParticleSystem>().Play();
                // selBtn 2 and 3 start their first pour with saltSound, and the other looped pours
                // use drippingSound.
                SoundManager.instance.PlayLoop(SoundManager.instance.saltSound);
                StartCoroutine(chemFill());
            }
            if (itemCounter == 2)
            {
                GameObject.Find("par" + itemCounter).GetComponent<ParticleSystem>().Play();
                SoundManager.instance.PlayLoop(SoundManager.instance.drippingSound);
                StartCoroutine(chemFill());
            }
            if (itemCounter == 3)
            {
                // No loop sound starts for this pour, as in the selBtn 4 third pour, but chemFill
                // still calls StopLoop when it ends.
                GameObject.Find("par" + itemCounter).GetComponent<ParticleSystem>().Play();
                StartCoroutine(chemFill());
            }
        }

        if (GameManager.Instance.selBtn == 3)
        {
            if (itemCounter == 1)
            {
                GameObject.Find("par" + itemCounter).GetComponent<ParticleSystem>().Play();
                SoundManager.instance.PlayLoop(SoundManager.instance.saltSound);
                StartCoroutine(chemFill());
            }
            if (itemCounter == 2)
            {
                GameObject.Find("par" + itemCounter).GetComponent<ParticleSystem>().Play();
                SoundManager.instance.PlayLoop(SoundManager.instance.drippingSound);
                StartCoroutine(chemFill());
            }
            if (itemCounter == 3)
            {
                GameObject.Find("par" + itemCounter).GetComponent<ParticleSystem>().Play();
                SoundManager.instance.PlayLoop(SoundManager.instance.drippingSound);
                StartCoroutine(chemFill());
            }
        }

        if (GameManager.Instance.selBtn == 4)
        {
            if (itemCounter == 1)
            {
                GameObject.Find("par" + itemCounter).GetComponent<ParticleSystem>().Play();
                SoundManager.instance.PlayLoop(SoundManager.instance.drippingSound);
                StartCoroutine(chemFill());
            }
            if (itemCounter == 2)
            {
                GameObject.Find("par" + itemCounter).GetComponent<ParticleSystem>().Play();
                SoundManager.instance.PlayLoop(SoundManager.instance.drippingSound);
                StartCoroutine(chemFill());
            }
            if (itemCounter == 3)
            {
                GameObject.Find("par" + itemCounter).GetComponent<ParticleSystem>().Play();
                StartCoroutine(chemFill());
            }
        }
    }

    /// <summary>
    /// Fills the bowl for the current pour, then returns the item. Each branch grows one bowl
    /// sprite's height at a set rate per second of frame time until it passes its threshold,
    /// keeping the width fixed. It then stops par&lt;n&gt; and the loop sound, tweens pouringItem
    /// back to 0 degrees and calls itemOut from that tween. The cheer and task particle start at
    /// once, not after the tween.
    /// </summary>
    IEnumerator chemFill()
    {
        // Half a second lets the pour particle reach the bowl before the level rises.
        yield return new WaitForSeconds(0.5f);

        if (GameManager.Instance.selBtn == 1)
        {
            if (itemCounter == 1)
            {
                // Example: at 0.09 per second from height 0, this passes 0.25 after about 2.8 s.
                // The loop exits on the first step above the threshold, so the final height is
                // slightly over it.
                while (GameObject.Find("cheminbowl").GetComponent<SpriteRenderer>().size.y <= 0.25f)
                {
                    GameObject.Find("cheminbowl").GetComponent<SpriteRenderer>().size = new Vector3(1.28f, GameObject.Find("cheminbowl").GetComponent<SpriteRenderer>().size.y + .09f * Time.deltaTime);
                    yield return new WaitForSeconds(0.001f);
                }
                print("water poured");
                obj1.SetActive(false);
                item1.SetActive(true);
                GameObject.Find("par" + itemCounter).GetComponent<ParticleSystem>().Stop();
                SoundManager.instance.StopLoop();
                // The return tween starts at once, but itemOut waits for its 0.7 s (0.2 s delay
                // plus 0.5 s), so the item is upright before it is thrown.
                pouringItem.transform.DORotate(new Vector3(0f, 0f, 0f), 0.5f).SetEase(Ease.InOutElastic).SetDelay(0.2f).OnComplete(() =>
                {
                    itemOut();
                });
                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                GameObject.Find("task").GetComponent<ParticleSystem>().Play();
            }

            if (itemCounter == 2)
            {
                while (GameObject.Find("greeninbowl").GetComponent<SpriteRenderer>().size.y <= 0.16f)
                {
                    GameObject.Find("greeninbowl").GetComponent<SpriteRenderer>().size = new Vector3(0.84f, GameObject.Find("greeninbowl").GetComponent<SpriteRenderer>().size.y + .09f * Time.deltaTime);
                    yield return new WaitForSeconds(0.001f);
                }
                print("green chem poured");
                GameObject.Find("par" + itemCounter).GetComponent<ParticleSystem>().Stop();
                SoundManager.instance.StopLoop();
                pouringItem.transform.DORotate(new Vector3(0f, 0f, 0f), 0.5f).SetEase(Ease.InOutElastic).SetDelay(0.2f).OnComplete(() =>
                {
                    itemOut();
                });
                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                GameObject.Find("task").GetComponent<ParticleSystem>().Play();
            }
            // Unlike the other pours, this step plays no cheer or task particle and stops no
            // particle or sound.
            if (itemCounter == 3)
            {
                pouringItem.transform.DORotate(new Vector3(0f, 0f, 0f), 0.5f).SetEase(Ease.InOutElastic).SetDelay(0.2f).OnComplete(() =>
                {
                    itemOut();
                });
            }
        }

        if (GameManager.Instance.selBtn == 2)
        {
            if (itemCounter == 1)
            {
                // Thresholds and widths differ per selBtn, for example 0.37 here against 0.25 for
                // selBtn 1, so each product gets its own bowl level. At 0.09 per second this one
                // takes about 4.1 s from 0.
                while (GameObject.Find("cheminbowl").GetComponent<SpriteRenderer>().size.y <= 0.37f)
                {
                    GameObject.Find("cheminbowl").GetComponent<SpriteRenderer>().size = new Vector3(1.28f, GameObject.Find("cheminbowl").GetComponent<SpriteRenderer>().size.y + .09f * Time.deltaTime);
                    yield return new WaitForSeconds(0.001f);
                }
                print("water poured");
                GameObject.Find("par" + itemCounter).GetComponent<ParticleSystem>().Stop();
                SoundManager.instance.StopLoop();
                pouringItem.transform.DORotate(new Vector3(0f, 0f, 0f), 0.5f).SetEase(Ease.InOutElastic).SetDelay(0.2f).OnComplete(() =>
                {
                    itemOut();
                });
                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                GameObject.Find("task").GetComponent<ParticleSystem>().Play();
            }

            if (itemCounter == 2)
            {
                while (GameObject.Find("greeninbowl").GetComponent<SpriteRenderer>().size.y <= 0.39f)
                {
                    GameObject.Find("greeninbowl").GetComponent<SpriteRenderer>().size = new Vector3(1.51f, GameObject.Find("greeninbowl").GetComponent<SpriteRenderer>().size.y + .09f * Time.deltaTime);
                    yield return new WaitForSeconds(0.001f);
                }
                print("green chem poured");
                GameObject.Find("par" + itemCounter).GetComponent<ParticleSystem>().Stop();
                SoundManager.instance.StopLoop();
                pouringItem.transform.DORotate(new Vector3(0f, 0f, 0f), 0.5f).SetEase(Ease.InOutElastic).SetDelay(0.2f).OnComplete(() =>
                {
                    itemOut();
                });
                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                GameObject.Find("task").GetComponent<ParticleSystem>().Play();
            }
            if (itemCounter == 3)
            {
                // oilinbowl is the third layer for selBtn 2 to 4. selBtn 1 uses the butter object
                // instead, which is why bowlMixing fades butter only for selBtn 1.
                while (GameObject.Find("oilinbowl").GetComponent<SpriteRenderer>().size.y <= 0.18f)
                {
                    GameObject.Find("oilinbowl").GetComponent<SpriteRenderer>().size = new Vector3(0.83f, GameObject.Find("oilinbowl").GetComponent<SpriteRenderer>().size.y + .1f * Time.deltaTime);
                    yield return new WaitForSeconds(0.001f);
                }
                print("oil poured");
                GameObject.Find("par" + itemCounter).GetComponent<ParticleSystem>().Stop();
                SoundManager.instance.StopLoop();
                pouringItem.transform.DORotate(new Vector3(0f, 0f, 0f), 0.5f).SetEase(Ease.InOutElastic).SetDelay(0.2f).OnComplete(() =>
                {
                    itemOut();
                });
                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                GameObject.Find("task").GetComponent<ParticleSystem>().Play();
            }
        }

        if (GameManager.Instance.selBtn == 3)
        {
            if (itemCounter == 1)
            {
                while (GameObject.Find("cheminbowl").GetComponent<SpriteRenderer>().size.y <= 0.347f)
                {
                    GameObject.Find("cheminbowl").GetComponent<SpriteRenderer>().size = new Vector3(0.9f, GameObject.Find("cheminbowl").GetComponent<SpriteRenderer>().size.y + .09f * Time.deltaTime);
                    yield return new WaitForSeconds(0.001f);
                }
                print("water poured");
                GameObject.Find("par" + itemCounter).GetComponent<ParticleSystem>().Stop();
                SoundManager.instance.StopLoop();
                pouringItem.transform.DORotate(new Vector3(0f, 0f, 0f), 0.5f).SetEase(Ease.InOutElastic).SetDelay(0.2f).OnComplete(() =>
                {
                    itemOut();
                });
                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                GameObject.Find("task").GetComponent<ParticleSystem>().Play();
            }

            if (itemCounter == 2)
            {
                while (GameObject.Find("greeninbowl").GetComponent<SpriteRenderer>().size.y <= 0.4f)
                {
                    GameObject.Find("greeninbowl").GetComponent<SpriteRenderer>().size = new Vector3(1.51f, GameObject.Find("greeninbowl").GetComponent<SpriteRenderer>().size.y + .1f * Time.deltaTime);
                    // The bottle's front sprite loses 0.1 per second while the bowl gains the
                    // same, so the bottle empties as the bowl fills.
                    GameObject.Find("item2front").GetComponent<SpriteRenderer>().size = new Vector3(0.69f, GameObject.Find("item2front").GetComponent<SpriteRenderer>().size.y - .1f * Time.deltaTime);
                    yield return new WaitForSeconds(0.001f);
                }
                print("green chem poured");
                GameObject.Find("par" + itemCounter).GetComponent<ParticleSystem>().Stop();
                SoundManager.instance.StopLoop();
                pouringItem.transform.DORotate(new Vector3(0f, 0f, 0f), 0.5f).SetEase(Ease.InOutElastic).SetDelay(0.2f).OnComplete(() =>
                {
                    itemOut();
                });
                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                GameObject.Find("task").GetComponent<ParticleSystem>().Play();
            }
            if (itemCounter == 3)
            {
                while (GameObject.Find("oilinbowl").GetComponent<SpriteRenderer>().size.y <= 0.2f)
                {
                    GameObject.Find("oilinbowl").GetComponent<SpriteRenderer>().size = new Vector3(0.83f, GameObject.Find("oilinbowl").GetComponent<SpriteRenderer>().size.y + .1f * Time.deltaTime);
                    yield return new WaitForSeconds(0.001f);
                }
                print("oil poured");
                GameObject.Find("par" + itemCounter).GetComponent<ParticleSystem>().Stop();
                SoundManager.instance.StopLoop();
                pouringItem.transform.DORotate(new Vector3(0f, 0f, 0f), 0.5f).SetEase(Ease.InOutElastic).SetDelay(0.2f).OnComplete(() =>
                {
                    itemOut();
                });
                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                GameObject.Find("task").GetComponent<ParticleSystem>().Play();
            }
        }

        if (GameManager.Instance.selBtn == 4)
        {
            if (itemCounter == 1)
            {
                // selBtn 4 uses a rate of 0.1 per second and also empties item1front. Passing 0.41
                // from 0 takes about 4.1 s.
                while (GameObject.Find("cheminbowl").GetComponent<SpriteRenderer>().size.y <= 0.41f)
                {
                    GameObject.Find("cheminbowl").GetComponent<SpriteRenderer>().size = new Vector3(1.63f, GameObject.Find("cheminbowl").GetComponent<SpriteRenderer>().size.y + .1f * Time.deltaTime);
                    GameObject.Find("item1front").GetComponent<SpriteRenderer>().size = new Vector3(0.34f, GameObject.Find("item1front").GetComponent<SpriteRenderer>().size.y - .1f * Time.deltaTime);
                    yield return new WaitForSeconds(0.001f);
                }
                print("water poured");
                GameObject.Find("par" + itemCounter).GetComponent<ParticleSystem>().Stop();
                SoundManager.instance.StopLoop();
                pouringItem.transform.DORotate(new Vector3(0f, 0f, 0f), 0.5f).SetEase(Ease.InOutElastic).SetDelay(0.2f).OnComplete(() =>
                {
                    itemOut();
                });
                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                GameObject.Find("task").GetComponent<ParticleSystem>().Play();
            }

            if (itemCounter == 2)
            {
                while (GameObject.Find("greeninbowl").GetComponent<SpriteRenderer>().size.y <= 0.2f)
                {
                    GameObject.Find("greeninbowl").GetComponent<SpriteRenderer>().size = new Vector3(0.53f, GameObject.Find("greeninbowl").GetComponent<SpriteRenderer>().size.y + .1f * Time.deltaTime);
                    GameObject.Find("item2front").GetComponent<SpriteRenderer>().size = new Vector3(0.27f, GameObject.Find("item2front").GetComponent<SpriteRenderer>().size.y - .1f * Time.deltaTime);
                    yield return new WaitForSeconds(0.001f);
                }
                print("green chem poured");
                GameObject.Find("par" + itemCounter).GetComponent<ParticleSystem>().Stop();
                SoundManager.instance.StopLoop();
                pouringItem.transform.DORotate(new Vector3(0f, 0f, 0f), 0.5f).SetEase(Ease.InOutElastic).SetDelay(0.2f).OnComplete(() =>
                {
                    itemOut();
                });
                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                GameObject.Find("task").GetComponent<ParticleSystem>().Play();
            }
            if (itemCounter == 3)
            {
                // Same fill as selBtn 3's third pour: oilinbowl at width 0.83 grows past 0.2,
                // which takes about 2 s from 0.
                while (GameObject.Find("oilinbowl").GetComponent<SpriteRenderer>().size.y <= 0.2f)
                {
                    GameObject.Find("oilinbowl").GetComponent<SpriteRenderer>().size = new Vector3(0.83f, GameObject.Find("oilinbowl").GetComponent<SpriteRenderer>().size.y + .1f * Time.deltaTime);
                    yield return new WaitForSeconds(0.001f);
                }
                print("oil poured");
                GameObject.Find("par" + itemCounter).GetComponent<ParticleSystem>().Stop();
                SoundManager.instance.StopLoop();
                pouringItem.transform.DORotate(new Vector3(0f, 0f, 0f), 0.5f).SetEase(Ease.InOutElastic).SetDelay(0.2f).OnComplete(() =>
                {
                    itemOut();
                });
                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                GameObject.Find("task").GetComponent<ParticleSystem>().Play();
            }
        }
    }

    /// <summary>
    /// Throws the poured item to local (-12, 0.37) with two jumps over 1 s after a 0.3 s delay, and
    /// only then calls dragItems. The next ingredient is offered after the old one has left, and
    /// this callback is what advances itemCounter.
    /// </summary>
    void itemOut()
    {
        pouringItem.transform.DOLocalJump(new Vector3(-12, 0.37f, 1f), 1f, 2, 1f).SetDelay(0.3f).SetEase(Ease.Flash).OnComplete(() =>
        {
            dragItems();
        });
    }

    /// <summary>
    /// Ends the selBtn 4 dropper path. It throws item3 (not item3front) away the same way itemOut
    /// does, then does what dragItems does once itemCounter passes 3: it shows pointer1 and enables
    /// Start.
    /// </summary>
    void item3Out()
    {
        GameObject.Find("item3").transform.DOLocalJump(new Vector3(-12, 0.37f, 1f), 1f, 2, 1f).SetDelay(0.2f).SetEase(Ease.Flash).OnComplete(() =>
        {
            GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find("Start").GetComponent<tk2dButton>().enabled = true;
        });
    }

    /// <summary>
    /// Disables the Start button and hides pointer1 before mixing, so the prompt goes away as soon
    /// as it is used.
    /// </summary>
    void tapStart()
    {
		GameObject.Find ("Start").GetComponent<tk2dButton> ().enabled = false;
        GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);

        GameObject.Find("MixingPar").GetComponent<ParticleSystem>().Play();
        // Each selBtn shows its own mix sprite at full alpha and starts its Animator. bowlMixing
        // fades that same sprite out and then disables the Animator.
        if (GameManager.Instance.selBtn == 1)
        {
            GameObject.Find("lipstickmix").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find("lipstickmix").GetComponent<Animator>().enabled = true;
        }

        if (GameManager.Instance.selBtn == 2)
        {
            GameObject.Find("blushonmix").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find("blushonmix").GetComponent<Animator>().enabled = true;
        }

        if (GameManager.Instance.selBtn == 3)
        {
            GameObject.Find("eyeshadowmix").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find("eyeshadowmix").GetComponent<Animator>().enabled = true;
        }


        if (GameManager.Instance.selBtn == 4)
        {
            GameObject.Find("nailpolishmix").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find("nailpolishmix").GetComponent<Animator>().enabled = true;
        }

        // The mix loop plays until bowlMixing calls StopLoop.
        SoundManager.instance.PlayLoop(SoundManager.instance.mixSound);
        StartCoroutine(bowlMixing());
    }

    /// <summary>
    /// Cross-fades the bowl into finalmixture: every 0.1 s, finalmixture gains 0.03 alpha while the
    /// ingredient layers and the mix sprite each lose 0.03. From alpha 0 this takes 34 steps, about
    /// 3.4 s, because 33 steps reach only 0.99. The branches differ in which third layer fades and
    /// in what comes next.
    /// </summary>
    IEnumerator bowlMixing()
    {
        yield return new WaitForSeconds(0.5f);

        // lipstick
        if (GameManager.Instance.selBtn == 1)
        {
            // The alpha is read on each pass, so if finalmixture already starts at 1 or more, the
            // fade is skipped and the follow-up runs at once.
            while (GameObject.Find("finalmixture").GetComponent<SpriteRenderer>().color.a < 1)
            {
                GameObject.Find("finalmixture").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("finalmixture").GetComponent<SpriteRenderer>().color.a + 0.03f);
                GameObject.Find("cheminbowl").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("cheminbowl").GetComponent<SpriteRenderer>().color.a - 0.03f);
                GameObject.Find("greeninbowl").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("greeninbowl").GetComponent<SpriteRenderer>().color.a - 0.03f);
                // selBtn 1 fades butter, which pourIng parented into the bowl, in place of
                // oilinbowl.
                GameObject.Find("butter").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("butter").GetComponent<SpriteRenderer>().color.a - 0.03f);
                GameObject.Find("lipstickmix").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("lipstickmix").GetComponent<SpriteRenderer>().color.a - 0.03f);
                yield return new WaitForSeconds(0.1f);
            }
            // For selBtn 1, 3 and 4 the next step is valve1: its pointer shows and its button is
            // enabled.
            GameObject.Find("MixingPar").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("PipePar").GetComponent<ParticleSystem>().Play();
            GameObject.Find("pointer_1").GetComponent<SpriteRenderer>().color=new Color(1f, 1f, 1f, 1f);
            GameObject.Find("valve1").GetComponent<tk2dButton>().enabled=true;
            GameObject.Find("lipstickmix").GetComponent<Animator>().enabled = false;
            SoundManager.instance.StopLoop();
            SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
            GameObject.Find("task").GetComponent<ParticleSystem>().Play();
            print("final mixture ready");
        }

        // blush on
        if (GameManager.Instance.selBtn == 2)
        {
            while (GameObject.Find("finalmixture").GetComponent<SpriteRenderer>().color.a < 1)
            {
                GameObject.Find("finalmixture").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("finalmixture").GetComponent<SpriteRenderer>().color.a + 0.03f);
                GameObject.Find("cheminbowl").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("cheminbowl").GetComponent<SpriteRenderer>().color.a - 0.03f);
                GameObject.Find("greeninbowl").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("greeninbowl").GetComponent<SpriteRenderer>().color.a - 0.03f);
                GameObject.Find("oilinbowl").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("oilinbowl").GetComponent<SpriteRenderer>().color.a - 0.03f);
                GameObject.Find("blushonmix").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("blushonmix").GetComponent<SpriteRenderer>().color.a - 0.03f);
                yield return new WaitForSeconds(0.1f);
            }
            GameObject.Find("MixingPar").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("PipePar").GetComponent<ParticleSystem>().Play();
            GameObject.Find("blushonmix").GetComponent<Animator>().enabled = false;

            SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
            GameObject.Find("task").GetComponent<ParticleSystem>().Play();
            SoundManager.instance.StopLoop();
            // selBtn 2 holds valve1 back. The minigame panel drops to local (-4.96, 0) with a
            // bounce, showWelder follows, and valve1 is enabled only by Update once all four parts
            // are placed.
            GameObject.Find("minigame").transform.DOLocalMove(new Vector3(-4.96f, 0, 1f), 1f).SetDelay(0.3f).SetEase(Ease.OutBounce).OnComplete(() =>
            {
                showWelder();
            });
            print("starts mini game here");
        }

        // eye shadow
        if (GameManager.Instance.selBtn == 3)
        {
            while (GameObject.Find("finalmixture").GetComponent<SpriteRenderer>().color.a < 1)
            {
                GameObject.Find("finalmixture").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("finalmixture").GetComponent<SpriteRenderer>().color.a + 0.03f);
                GameObject.Find("cheminbowl").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("cheminbowl").GetComponent<SpriteRenderer>().color.a - 0.03f);
                GameObject.Find("greeninbowl").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("greeninbowl").GetComponent<SpriteRenderer>().color.a - 0.03f);
                GameObject.Find("oilinbowl").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("oilinbowl").GetComponent<SpriteRenderer>().color.a - 0.03f);
                GameObject.Find("eyeshadowmix").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("eyeshadowmix").GetComponent<SpriteRenderer>().color.a - 0.03f);
                yield return new WaitForSeconds(0.1f);
            }
            GameObject.Find("MixingPar").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("PipePar").GetComponent<ParticleSystem>().Play();
            GameObject.Find("eyeshadowmix").GetComponent<Animator>().enabled = false;
            GameObject.Find("pointer_1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find("valve1").GetComponent<tk2dButton>().enabled = true;
            SoundManager.instance.StopLoop();
            SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
            GameObject.Find("task").GetComponent<ParticleSystem>().Play();
            print("final mixture ready");
        }

        // nail polish
        if (GameManager.Instance.selBtn == 4)
        {
            while (GameObject.Find("finalmixture").GetComponent<SpriteRenderer>().color.a < 1)
            {
                GameObject.Find("finalmixture").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("finalmixture").GetComponent<SpriteRenderer>().color.a + 0.03f);
                GameObject.Find("cheminbowl").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("cheminbowl").GetComponent<SpriteRenderer>().color.a - 0.03f);
                GameObject.Find("greeninbowl").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("greeninbowl").GetComponent<SpriteRenderer>().color.a - 0.03f);
                GameObject.Find("oilinbowl").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("oilinbowl").GetComponent<SpriteRenderer>().color.a - 0.03f);
                GameObject.Find("nailpolishmix").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("nailpolishmix").GetComponent<SpriteRenderer>().color.a - 0.03f);
                yield return new WaitForSeconds(0.1f);
            }
            GameObject.Find("MixingPar").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("PipePar").GetComponent<ParticleSystem>().Play();
            GameObject.Find("pointer_1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find("nailpolishmix").GetComponent<Animator>().enabled = false;
            GameObject.Find("valve1").GetComponent<tk2dButton>().enabled = true;
            SoundManager.instance.StopLoop();
            SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
            GameObject.Find("task").GetComponent<ParticleSystem>().Play();
            print("final mixture ready");
        }
    }

    /// <summary>
    /// Slides weldmachine to (-8.48, -1.35) and only then makes it draggable, so it cannot be
    /// grabbed while still moving.
    /// </summary>
    void showWelder()
    {
        GameObject.Find("weldmachine").transform.DOLocalMove(new Vector3(-8.48f, -1.35f, 1f), 1f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            dragWelder();
        });
    }

    /// <summary>
    /// Shows the four arrw markers and gives weldmachine s1_drag and ScaleBtnEffect. The Update
    /// check on cracks reaching four children removes the drag again.
    /// </summary>
    void dragWelder()
    {
        for (int i = 1; i < 5; i++)
        {
            GameObject.Find("arrw" + i).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
        GameObject.Find("weldmachine").AddComponent<s1_drag>();
        GameObject.Find("weldmachine").AddComponent<ScaleBtnEffect>();
    }

    /// <summary>
    /// Handles valve presses, with num picking the valve. The button is disabled before anything
    /// else, so each valve acts once per enable, and each branch hides its own pointer_&lt;num&gt;.
    /// </summary>
    void tapValve(int num)
    {
        GameObject.Find("valve" + num).GetComponent<tk2dButton>().enabled = false;
        if (num == 1)
        {
            // Moves the task particle to local x 4.75, beside the x of 4.8 the camera pans to in
            // camMoves, so later task effects play in the new view.
            GameObject.Find("task").transform.localPosition = new Vector3(4.75f, 0.04f);
            GameObject.Find("pointer_" + num).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            // FastBeyond360 makes the -360 target animate as a whole spin instead of ending where
            // it started with no motion.
            GameObject.Find("valve" + num).transform.DORotate(new Vector3(0f, 0f, -360f), 0.5f, RotateMode.FastBeyond360).SetEase(Ease.Linear).OnComplete(() =>
            {
                camMoves();
            });
        }
        if (num == 2)
        {
            GameObject.Find("pointer_" + num).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            // Valve 2 turns to -74 degrees instead of spinning. Its sound plays at once, while
            // showPointer3 waits for the 0.5 s turn.
            GameObject.Find("valve" + num).transform.DORotate(new Vector3(0f, 0f, -74f), 0.5f).SetEase(Ease.Linear).OnComplete(() =>
            {
                showPointer3();
            });
            SoundManager.instance.PlayEffect(SoundManager.instance.bowlingSound);
        }
        if (num == 3)
        {
            GameObject.Find("pointer_" + num).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            GameObject.Find("valve" + num).transform.DORotate(new Vector3(0f, 0f, -360f), 0.5f, RotateMode.FastBeyond360).SetEase(Ease.Linear).OnComplete(() =>
            {
                moveNeedle1();
            });
        }
        if (num == 4)
        {
            GameObject.Find("pointer_" + num).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            // Valve 4 spins about the x axis instead of z. It is pressed once per mold, since
            // pourMixture enables it again for each of the three molds.
            GameObject.Find("valve" + num).transform.DORotate(new Vector3(360f, 0f, 0f), 0.5f, RotateMode.FastBeyond360).SetEase(Ease.Linear).OnComplete(() =>
            {
                pourMix();
            });
        }
    }

    /// <summary>
    /// Cheers for the finished mix, pans Main Camera to local (4.8, 0, -10) over 1.2 s, and starts
    /// bowlHeat only after the pan ends, so its fill plays once the camera has arrived.
    /// </summary>
    void camMoves()
    {
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
        GameObject.Find("task").GetComponent<ParticleSystem>().Play();

        GameObject.Find("Main Camera").transform.DOLocalMove(new Vector3(4.8f, 0f, -10), 1.2f).SetEase(Ease.Linear).OnComplete(() =>
        {
            StartCoroutine(bowlHeat());
        });
    }

    /// <summary>
    /// Raises Lipstick mix by a fixed 0.005 per step at width 2.08 until it passes 0.79, then
    /// offers valve2. The step is not scaled by deltaTime, so the speed follows the frame rate:
    /// from 0 it takes about 160 steps, near 2.7 s at 60 frames per second.
    /// </summary>
    IEnumerator bowlHeat()
    {
        yield return new WaitForSeconds(0.5f);

        while (GameObject.Find("Lipstick mix").GetComponent<SpriteRenderer>().size.y <= .79f)
        {
            GameObject.Find("Lipstick mix").GetComponent<SpriteRenderer>().size = new Vector3(2.08f, GameObject.Find("Lipstick mix").GetComponent<SpriteRenderer>().size.y + .005f);
            yield return new WaitForSeconds(0.001f);
        }
        GameObject.Find("pointer_2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        GameObject.Find("valve2").GetComponent<tk2dButton>().enabled = true;
    }

    /// <summary>
    /// Starts the fire particle once valve2 has turned, and offers valve3.
    /// </summary>
    void showPointer3()
    {
        GameObject.Find("fire").GetComponent<ParticleSystem>().Play();
        GameObject.Find("pointer_3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        GameObject.Find("valve3").GetComponent<tk2dButton>().enabled = true;
    }

    /// <summary>
    /// needle1 and then needle2 each turn to -34 degrees over 0.5 s, chained, so showMold starts 1
    /// s after valve3's spin ends.
    /// </summary>
    void moveNeedle1()
    {
        GameObject.Find("needle1").transform.DORotate(new Vector3(0f, 0f, -34f), 0.5f).SetEase(Ease.Linear).OnComplete(() =>
        {
            moveNeedle2();
        });
    }

    void moveNeedle2()
    {
        GameObject.Find("needle2").transform.DORotate(new Vector3(0f, 0f, -34f), 0.5f).SetEase(Ease.Linear).OnComplete(() =>
        {
            showMold();
        });
    }

    /// <summary>
    /// Plays the whistle, drops the Popup to (5.5, 0) with a bounce, and only then enables mold
    /// dragging.
    /// </summary>
    void showMold()
    {
		SoundManager.instance.PlayEffect(SoundManager.instance.whistle);
        GameObject.Find("Popup").transform.DOLocalMove(new Vector3(5.5f, 0f, 0f), 1.2f).SetEase(Ease.OutBounce).OnComplete(() =>
        {
            dragMolds();
        });
    }

    /// <summary>
    /// Makes mold1 to mold9 draggable and pulses each with an endless ping-pong iTween scale toward
    /// (0.8, 0.95). It also enables the belt's CollisionScript and the Lines2 animation and spins
    /// every child of gears2 forever. Update undoes the drag, pulse and belt pieces once moldCount
    /// has three children, and showMoldsToFill pauses the gears.
    /// </summary>
    void dragMolds() 
    {
        for (int i = 1; i < 10; i++)
        {
            GameObject.Find("mold" + i).AddComponent<s1_drag>();
            // The scale is set before iTween starts, so every pulse begins from the same 0.9 size.
            GameObject.Find("mold" + i).transform.localScale = new Vector3(.9f, .9f, 1f);

            iTween.ScaleTo(GameObject.Find("mold"+i), iTween.Hash("x", 0.8f, "y", 0.95f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));
        }
        GameObject.Find("beltCol").GetComponent<CollisionScript>().enabled = true;
        GameObject.Find("Lines2").GetComponent<Animator>().enabled = true;
        for (int i = 0; i < GameObject.Find("gears2").transform.childCount; i++)
        {
            GameObject.Find("gears2").transform.GetChild(i).transform.DORotate(new Vector3(0f, 0f, -360f), 2f, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);
        }
    }

    /// <summary>
    /// Called once by Update when picking ends, and again by rePosMold after each filled mold.
    /// Calls 1 to 3 load the mold and fill sprites for moldNumber[0], [1] and [2] and pop the mold
    /// in. The fourth call, with arrayIndexCount at 3, ends the stage.
    /// </summary>
    void showMoldsToFill()
    {
        for (int i = 0; i < GameObject.Find("gears2").transform.childCount; i++)
        {
            // DOPause halts the endless gear spins started in dragMolds without killing them.
            GameObject.Find("gears2").transform.GetChild(i).transform.DOPause();
        }
        GameObject.Find("Lines2").GetComponent<Animator>().enabled = false;
        if (arrayIndexCount > 2)
        {
            // On completion the next button scales in and nextbtn enables its arrow effect, while
            // the endtask particle and sound play.
            GameObject.Find("next").transform.DOScale(new Vector3(1.0f, 1.0f, 1f), 0.5f).SetEase(Ease.OutElastic).OnComplete(() =>
            {
                nextbtn();
            });
            print("scene completed");
            GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
            GameObject.Find("endtask").GetComponent<AudioSource>().Play();
            SoundManager.instance.StopLoop();
        }
        else
        {
            if (GameManager.Instance.selBtn == 4)
            {
                // selBtn 4 loads from the nail polish folders; for example, moldNumber[0] = 2
                // gives Empty Bottles/mold2 and Uncolored Fills/fill2. The index is advanced at
                // once, before the scale tween ends, and the callback never reads it.
                actualMold2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Empty Bottles/mold" + moldNumber[arrayIndexCount]);
                GameObject.Find("moldMix2").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Uncolored Fills/fill" + moldNumber[arrayIndexCount]);
                // rePosMold leaves the mold at scale 0 for later rounds, so this tween pops it in
                // before fillMold.
                actualMold2.transform.DOScale(new Vector3(1.0f, 1.0f, 1f), 1f).SetEase(Ease.OutElastic).OnComplete(() =>
                {
                    fillMold();
                });
                arrayIndexCount++;
            }
            else {
                // All other selBtn values share actualMold1 and the Lipstick Mixing folder.
                actualMold1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Lipstick Mixing/mold" + moldNumber[arrayIndexCount]);
                GameObject.Find("moldMix1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Lipstick Mixing/fill" + moldNumber[arrayIndexCount]);
                actualMold1.transform.DOScale(new Vector3(1.0f, 1.0f, 1f), 1f).SetEase(Ease.OutElastic).OnComplete(() =>
                {
                    fillMold();
                });
                arrayIndexCount++;
            }
        }
    }


    /// <summary>
    /// Runs the belt (the Lines animation and beltSound) while the mold slides to (7.9, -1.9) over
    /// 1.2 s. pourMixture then stops the belt and offers valve4.
    /// </summary>
    void fillMold()
    {
        GameObject.Find("Lines").GetComponent<Animator>().enabled = true;
        SoundManager.instance.PlayEffect(SoundManager.instance.beltSound);
        if (GameManager.Instance.selBtn == 4)
        {
            actualMold2.transform.DOLocalMove(new Vector3(7.9f, -1.9f, 0), 1.2f).SetEase(Ease.Linear).OnComplete(() =>
            {
                pourMixture();
            });
        }
        else {
            actualMold1.transform.DOLocalMove(new Vector3(7.9f, -1.9f, 0), 1.2f).SetEase(Ease.Linear).OnComplete(() =>
            {
                pourMixture();
            });
        }
    }

    /// <summary>
    /// Stops the belt and enables valve4 again for this mold. A valve4 press then leads through
    /// tapValve to pourMix.
    /// </summary>
    void pourMixture()
    {
        GameObject.Find("Lines").GetComponent<Animator>().enabled = false;
        GameObject.Find("pointer_4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        GameObject.Find("valve4").GetComponent<tk2dButton>().enabled = true;
    }


    /// <summary>
    /// Both branches start mixPar and moldFill, and moldFill itself branches on selBtn.
    /// </summary>
    void pourMix()
    {
        if (GameManager.Instance.selBtn == 4)
        {
            GameObject.Find("mixPar").GetComponent<ParticleSystem>().Play();
            StartCoroutine(moldFill());
        }
        else {
            GameObject.Find("mixPar").GetComponent<ParticleSystem>().Play();
            StartCoroutine(moldFill());
        }
    }

    /// <summary>
    /// Fills the mold under the pipe, then carries it away. selBtn 4 grows the fill sprite's
    /// height, while other values fade moldMix1 in. Both then stop mixPar, cheer, restart the belt
    /// and move the mold to x 12 after 0.5 s, ending in rePosMold.
    /// </summary>
    IEnumerator moldFill()
    {
        yield return new WaitForSeconds(0.5f);

        if (GameManager.Instance.selBtn == 4)
        {
            while (GameObject.Find("moldMix2").GetComponent<SpriteRenderer>().size.y <= .81f)
            {
                // A sprite named fill3, as loaded by showMoldsToFill from a moldNumber entry of 3,
                // gets a wider mask and offset: 0.88 wide at x 0.1, against 0.66 at x -0.017. Each
                // step adds a fixed 0.005, so passing 0.81 from 0 takes about 163 steps.
                if (GameObject.Find("moldMix2").GetComponent<SpriteRenderer>().sprite.name == "fill3")
                {
                    GameObject.Find("moldMix2").transform.localPosition = new Vector3(0.1f, -0.56f);
                    GameObject.Find("moldMix2").GetComponent<SpriteRenderer>().size = new Vector3(0.88f, GameObject.Find("moldMix2").GetComponent<SpriteRenderer>().size.y + .005f);
                }
                else {
                    GameObject.Find("moldMix2").transform.localPosition = new Vector3(-0.017f, -0.56f);
                    GameObject.Find("moldMix2").GetComponent<SpriteRenderer>().size = new Vector3(0.66f, GameObject.Find("moldMix2").GetComponent<SpriteRenderer>().size.y + .005f);
                }         
                yield return new WaitForSeconds(0.001f);
            }
            GameObject.Find("mixPar").GetComponent<ParticleSystem>().Stop();
            print("mold filled with mixture");
            SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
            GameObject.Find("task").GetComponent<ParticleSystem>().Play();
            GameObject.Find("Lines").GetComponent<Animator>().enabled = true;
            // The 0.5 s delay lets the cheer and task effect show before the mold moves on.
            actualMold2.transform.DOLocalMove(new Vector3(12, -1.9f, 0), 1.2f).SetDelay(0.5f).SetEase(Ease.Linear).OnComplete(() =>
            {
                rePosMold();
            });
        }
        else {
            // Alpha rises 0.009 per step. After 111 steps it is 0.999, still below 1, so the loop
            // ends after 112 steps, roughly 1.9 s at 60 frames per second.
            while (GameObject.Find("moldMix1").GetComponent<SpriteRenderer>().color.a < 1)
            {
                GameObject.Find("moldMix1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("moldMix1").GetComponent<SpriteRenderer>().color.a + .009f);
                yield return new WaitForSeconds(0.001f);
            }
            GameObject.Find("mixPar").GetComponent<ParticleSystem>().Stop();
            print("mold filled with mixture");
            SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
            GameObject.Find("task").GetComponent<ParticleSystem>().Play();
            GameObject.Find("Lines").GetComponent<Animator>().enabled = true;
            actualMold1.transform.DOLocalMove(new Vector3(12, -1.9f, 0), 1.2f).SetDelay(0.5f).SetEase(Ease.Linear).OnComplete(() =>
            {
                rePosMold();
            });
        }
    }

    /// <summary>
    /// Resets the mold for the next round. It empties the fill (height 0 at the width for fill3 or
    /// other sprites, or alpha 0), shrinks the mold to scale 0 and puts it back at (3.76, -1.9). It
    /// then calls showMoldsToFill, which loads the next sprites or ends the stage.
    /// </summary>
    void rePosMold() 
    {
        if (GameManager.Instance.selBtn == 4)
        {
            print("show");
            if (GameObject.Find("moldMix2").GetComponent<SpriteRenderer>().sprite.name == "fill3")
            {
                GameObject.Find("moldMix2").GetComponent<SpriteRenderer>().size = new Vector3(.88f, 0f);
            }
            else {
                GameObject.Find("moldMix2").GetComponent<SpriteRenderer>().size = new Vector3(.66f, 0f);
            }
            actualMold2.transform.localScale = new Vector3(0f, 0f);
            actualMold2.transform.localPosition = new Vector3(3.76f, -1.9f);
            showMoldsToFill();
        }
        else {
            GameObject.Find("moldMix1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            actualMold1.transform.localScale = new Vector3(0f, 0f);
            actualMold1.transform.localPosition = new Vector3(3.76f, -1.9f);
            showMoldsToFill();
        }   
    }

    /// <summary>
    /// Pops part1 to part4 in at 0.2 s intervals. Only part4's tween, ending about 1.4 s in, makes
    /// the parts draggable.
    /// </summary>
    void showAllParts()
    {
        GameObject.Find("part1").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.1f).SetEase(Ease.OutElastic);
        GameObject.Find("part2").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.3f).SetEase(Ease.OutElastic);
        GameObject.Find("part3").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.5f).SetEase(Ease.OutElastic);
        GameObject.Find("part4").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetDelay(0.7f).SetEase(Ease.OutElastic).OnComplete(() =>
        {
            dragParts();
        });
    }

    /// <summary>
    /// Each part gets drag and scale effects. Update waits for parts to hold four children to
    /// finish the mini game.
    /// </summary>
    void dragParts()
    {
        for (int i = 1; i < 5; i++)
        {
            GameObject.Find("part" + i).AddComponent<s1_drag>();
            GameObject.Find("part" + i).AddComponent<ScaleBtnEffect>();
        }
    }

    /// <summary>
    /// Stops the belt animation and starts the next button's LeftArrowEffect once the button has
    /// scaled in.
    /// </summary>
    void nextbtn()
    {
        GameObject.Find("Lines").GetComponent<Animator>().enabled = false;
        GameObject.Find("next").GetComponent<LeftArrowEffect>().enabled = true;
    }

    /// <summary>
    /// Loads the scene at build index 3.
    /// </summary>
    void next() 
    {
        SceneManager.LoadScene(3);

	}

    void Update()
    {
        // Forces LandscapeLeft orientation on every frame.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        // Each of the three checks polls a container's child count every frame and, once the count
        // reaches its target, runs its stage change one time behind its bool. GameObject.Find
        // returns null for inactive or absent objects, so moldCount, cracks and parts must be
        // present and active every frame for these reads to work.
        if (GameObject.Find("moldCount").transform.childCount == 3 && !moldsPicked)
        {
            // With three molds picked, drag and pulse are removed from all nine molds so no more
            // can be moved, and the belt's collision pieces are destroyed. The Popup leaves after
            // 2.2 s, and showMoldsToFill starts filling.
            for (int i = 1; i < 10; i++)
            {
                Destroy(GameObject.Find("mold" + i).GetComponent<s1_drag>());
                iTween.Stop(GameObject.Find("mold" + i));
            }
            Destroy(GameObject.Find("beltCol").GetComponent<CollisionScript>());
            Destroy(GameObject.Find("beltCol").GetComponent<Rigidbody>());
            Destroy(GameObject.Find("beltCol").GetComponent<BoxCollider>());
            SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
            GameObject.Find("task").GetComponent<ParticleSystem>().Play();
            GameObject.Find("Popup").transform.DOLocalMove(new Vector3(5.5f, 7f, 0f), 1.2f).SetDelay(2.2f).SetEase(Ease.Linear).OnComplete(() =>
            {
                showMoldsToFill();
            });
            // The guard stops this block from running again on the following frames while the
            // Popup is still moving.
            moldsPicked = true;
        }

        if (GameObject.Find("cracks").transform.childCount == 4 && !cracksWelded)
        {
            // With all four cracks done, weldmachine loses its drag and collider and leaves to x
            // -12 after 0.5 s, and showAllParts starts the parts step.
            Destroy(GameObject.Find("weldmachine").GetComponent<s1_drag>());
            Destroy(GameObject.Find("weldmachine").GetComponent<BoxCollider>());
            SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
            GameObject.Find("task").GetComponent<ParticleSystem>().Play();
            SoundManager.instance.StopLoop();
            GameObject.Find("weldmachine").transform.DOLocalMove(new Vector3(-12f, -1.35f, 0), 1f).SetDelay(0.5f).SetEase(Ease.InOutBack).OnComplete(() =>
            {
                showAllParts();
            });
            cracksWelded = true;
        }

        if (GameObject.Find("parts").transform.childCount == 4 && !partsPlaced)
        {
            // With all four parts placed, the minigame panel rises to y 7, and only then is valve1
            // offered. This joins the path that selBtn 1, 3 and 4 reach straight from bowlMixing.
            SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
            GameObject.Find("task").GetComponent<ParticleSystem>().Play();
            print("mini game done");
            GameObject.Find("minigame").transform.DOLocalMove(new Vector3(-4.96f, 7f, 1f), 1f).SetDelay(0.3f).SetEase(Ease.InOutBack).OnComplete(() =>
            {
                GameObject.Find("pointer_1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                GameObject.Find("valve1").GetComponent<tk2dButton>().enabled = true;
            });

            partsPlaced = true;
        }

    }
}
