/*
 * Handles drop targets for several drag-and-drop steps in one trigger callback, picking the
 * behaviour by this object's own name or tag: conveyor belt, packing box, fridge slots, bottle
 * caps, shop rack and final item slot. An accepted object loses its drag script and collider, gets
 * reparented and tweened into place with DOTween, and a pointer sprite may be hidden. A cheer
 * sound and particles play once per acceptance. Most branches then call the current step's
 * controller, found by name, to move the game on. Separately, an object resting in a "Flame"
 * trigger fades out and is parked under "cracks".
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class CollisionScript : MonoBehaviour {

	/// <summary>
	/// Two-character item code from the last item dropped on the shop rack; it is static, so every
	/// instance shares and overwrites it.
	/// </summary>
	public static string number;
	/// <summary>
	/// Limits the cheer sound and particles to at most one play per acceptance; the box, rack and
	/// item branches set it back to true when they start, while the fridge and cap branches rely on
	/// its initial true value.
	/// </summary>
	bool cheerPending = true;
	bool check2 = true;

	// Use this for initialization
	void Start () {
       
	}

    /// <summary>
    /// Unity calls this when another collider enters this trigger. The branches are separate
    /// if-blocks, not else-ifs, so an object named "boxCol" or "col" runs both of its matching
    /// blocks for the same contact, each block filtering the incoming object by a different name or
    /// tag.
    /// </summary>
    void OnTriggerEnter(Collider other)
        {
       
            // Conveyor belt: accepts only objects tagged "molds".
            if (transform.gameObject.transform.name == "beltCol")
            {
                Debug.Log("crack1*******");
                if (other.transform.tag == "molds")
                {
                    // Removing the drag script and collider stops further dragging and trigger
                    // events from the mold; iTween.Stop ends any running iTween on it, so it does
                    // not compete with the DOTween move below.
                    Destroy(other.GetComponent<s1_drag>());
                    Destroy (other.GetComponent<BoxCollider>());
                Destroy (other.GetComponent<ScaleBtnEffect>());
                    iTween.Stop(other.gameObject);
                    GameObject.Find("pointer_5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);

                    // Reparenting under moldCount makes the localPosition values below relative to
                    // that object.
                    other.gameObject.transform.parent = GameObject.Find("moldCount").transform;
                    other.GetComponent<SpriteRenderer>().sortingOrder = 27;
                    // Reads the fifth character of the sprite name as a digit and records it, so a
                    // sprite named "mold3" adds 3. A name shorter than five characters, or one
                    // with a non-digit there, throws before the rest of the branch runs.
                    s1_Lipstick.moldNumber.Add(int.Parse(other.transform.gameObject.GetComponent<SpriteRenderer>().sprite.name[4].ToString()));
                    SoundManager.instance.PlayEffect(SoundManager.instance.onConveyorSound);
                    GameObject.Find("task").GetComponent<ParticleSystem>().Play();

                    // With selBtn 4 the mold uses a higher lane, y -1.1 instead of -1.36. In both
                    // cases it snaps to the lane height, then waits 0.3 seconds and slides at
                    // constant speed to x 5.11 over 2 seconds.
                    if (GameManager.Instance.selBtn == 4)
                    {
                        other.transform.localPosition = new Vector3(other.transform.localPosition.x, -1.1f);

                        other.gameObject.transform.DOLocalMove(new Vector3(5.11f, -1.1f, 0f), 2f,false)
                      .SetDelay(0.3f)
                      .SetEase(Ease.Linear)
                       .OnComplete(() =>
                       {
                        });
                    }
                    else
                    {
                        other.transform.localPosition = new Vector3(other.transform.localPosition.x, -1.36f);

                        other.gameObject.transform.DOLocalMove(new Vector3(5.11f, -1.36f, 0f), 2f, false)
                      .SetDelay(0.3f)
                      .SetEase(Ease.Linear)
                       .OnComplete(() =>
                       {
                          });
                    }
                }
            }

         // Packing box: accepts only the pack whose name matches the current kitPack, for example
         // "pack2" when kitPack is 2.
         if (transform.gameObject.transform.name == "boxCol")
        {
            // Set here, so it is always true when the check below is reached and the cheer plays
            // for every accepted pack.
            cheerPending = true;
                if (other.transform.name == ("pack" + GameManager.Instance.kitPack))
                {
                    Destroy(other.GetComponent<s3_drag>());
                Destroy(other.GetComponent<BoxCollider>());
                    iTween.Stop (other.gameObject);

                // Parents the pack under the child object for selBtn 1 to 4; any other value
                // leaves the parent unchanged at this point. Either way the parent is replaced by
                // kits at the end of this branch.
                if (GameManager.Instance.selBtn == 1)
                {
                    other.transform.parent = GameObject.Find("child1").transform;
                }

                if (GameManager.Instance.selBtn == 2)
                {
                    other.transform.parent = GameObject.Find("child2").transform;
                }

                if (GameManager.Instance.selBtn == 3)
                {
                    other.transform.parent = GameObject.Find("child3").transform;
                }

                if (GameManager.Instance.selBtn == 4)
                {
                    other.transform.parent = GameObject.Find("child4").transform;
                }

                GameObject.Find("pointer_1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);


                    // Both paths show the boxed pack sprite and cheer; selBtn 4 also hides the
                    // pack's first child sprite. "hit" + Random.Range(1, 4) picks hit1, hit2 or
                    // hit3, because the integer upper bound is exclusive.
                    if (GameManager.Instance.selBtn == 4)
                    {
                    GameObject.Find("pack" + GameManager.Instance.kitPack).transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                    GameObject.Find("boxPack" + GameManager.Instance.kitPack).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                        if (cheerPending)
                        {
                            GameObject.Find("hit" + Random.Range(1, 4)).GetComponent<ParticleSystem>().Play();
                            SoundManager.instance.PlayEffect(SoundManager.instance.otherSound);
                            GameObject.Find("task").GetComponent<ParticleSystem>().Play();
                            cheerPending = false;
                        }
                    }

                    else
                    {
                        GameObject.Find("boxPack" + GameManager.Instance.kitPack).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                        if (cheerPending)
                        {
                            GameObject.Find("hit" + Random.Range(1, 4)).GetComponent<ParticleSystem>().Play();
                            SoundManager.instance.PlayEffect(SoundManager.instance.otherSound);
                            GameObject.Find("task").GetComponent<ParticleSystem>().Play();
                            cheerPending = false;
                        }

                    }

                // Hides the loose pack sprite, leaving the boxPack sprite shown above as the
                // visible result.
                GameObject.Find("pack" + GameManager.Instance.kitPack).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);

                    other.gameObject.transform.parent = GameObject.Find("kits").transform;
                 // s3_Packing.kitPackIn is called only after the pack has been moved under kits.
                 GameObject.Find("s3_Packing").GetComponent<s3_Packing>().kitPackIn();
                }
            }



        // Fridge: only the collider named "col" plus the current moldInFridge number reacts, for
        // example "col2", and only to objects tagged "actualmold".
        if (transform.gameObject.transform.name == "col" + GameManager.Instance.moldInFridge)
        {
                if (other.transform.tag == "actualmold")
                {
                    Debug.Log("crack2*******");
                    Destroy(other.GetComponent<s4_drag>());
                    Destroy (other.GetComponent<BoxCollider>());
                    iTween.Stop (other.gameObject);


                    // Removes this slot's own script, Rigidbody and collider so it accepts no more
                    // molds. Destroy takes effect at the end of the frame, so the rest of this
                    // handler still runs.
                    Destroy(gameObject.GetComponent<CollisionScript>());
                Destroy(gameObject.GetComponent<Rigidbody>());
                Destroy (gameObject.GetComponent<BoxCollider>());

                   GameObject.Find("pointer_" + GameManager.Instance.moldInFridge).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);

                    // With selBtn 4, each of mold1 to mold3 has its first child repositioned
                    // according to the sprite it shows, "mold3" or "mold1"; any other sprite name
                    // leaves that child where it is.
                    if (GameManager.Instance.selBtn == 4)
                    {
                    if (GameObject.Find("mold1").GetComponent<SpriteRenderer>().sprite.name == "mold3")
                    {
                        GameObject.Find("mold1").transform.GetChild(0).localPosition = new Vector3(0.09f, -0.56f);
                    }

                    if (GameObject.Find("mold2").GetComponent<SpriteRenderer>().sprite.name == "mold3")
                    {
                        GameObject.Find("mold2").transform.GetChild(0).localPosition = new Vector3(0.09f, -0.56f);
                    }

                    if (GameObject.Find("mold3").GetComponent<SpriteRenderer>().sprite.name == "mold3")
                    {
                        GameObject.Find("mold3").transform.GetChild(0).localPosition = new Vector3(0.09f, -0.56f);
                    }

                    if (GameObject.Find("mold1").GetComponent<SpriteRenderer>().sprite.name == "mold1")
                    {
                        GameObject.Find("mold1").transform.GetChild(0).localPosition = new Vector3(-0.01f, -0.55f);
                    }

                    if (GameObject.Find("mold2").GetComponent<SpriteRenderer>().sprite.name == "mold1")
                    {
                        GameObject.Find("mold2").transform.GetChild(0).localPosition = new Vector3(-0.01f, -0.55f);
                    }

                    if (GameObject.Find("mold3").GetComponent<SpriteRenderer>().sprite.name == "mold1")
                    {
                        GameObject.Find("mold3").transform.GetChild(0).localPosition = new Vector3(-0.01f, -0.55f);
                    }




                    GameObject.Find("actualMold1").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                }
                else
                {
                    // Outside selBtn 4, the single actualMold and its child are hidden instead of
                    // the child of actualMold1.
                    GameObject.Find("actualMold").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                    GameObject.Find("actualMold").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                }

                    // The mold matching the filled slot pops to 0.6 scale with an elastic ease and
                    // moves under fridge. nextMold on s4_Fridge then advances the step.
                    GameObject.Find("mold" + GameManager.Instance.moldInFridge).transform.DOScale(new Vector3(0.6f, 0.6f, 1f), 0.5f)
                   .SetEase(Ease.OutElastic)
                    .OnComplete(() =>
                    {
                    });


                    GameObject.Find("mold" + GameManager.Instance.moldInFridge).transform.parent = GameObject.Find("fridge").transform;
                  

                  GameObject.Find("s4_Fridge").GetComponent<s4_Fridge>().nextMold();
                
                // Inside the tag check, so only the mold entering the active slot plays the cheer.
                if (cheerPending)
                {
                    // Picks a random clip from arrayOfCheerUps. The integer Range excludes the
                    // upper bound, so any index from 0 to Length - 1 can come up; an empty array
                    // would make index 0 out of range.
                    SoundManager.instance.PlayEffect(
                        SoundManager.instance.arrayOfCheerUps[
                            Random.Range(0,
                                SoundManager.instance.
                                    arrayOfCheerUps.Length)]);
                    SoundManager.instance.PlayEffect(SoundManager.instance.otherSound);
                    GameObject.Find("task").GetComponent<ParticleSystem>().Play();
                    cheerPending = false;
                }
                }
            }




        // Bottle caps: this object is the dragged cap, tagged "caps". It reacts only to the part
        // named "cap" + bottleCheck + "a", for example "cap1a" when bottleCheck is 1.
        if (transform.gameObject.transform.tag == "caps")
        {
            Debug.Log("crack1*******");
            if (other.transform.name == ("cap" + s5_Nailpolish.bottleCheck + "a"))
            {
                // Strips dragging, this script and both physics parts from the dragged cap, and
                // the collider from the target, so the pair cannot trigger again.
                Destroy(gameObject.GetComponent<s5_drag>());
                Destroy (gameObject.GetComponent<CollisionScript>());
                Destroy(gameObject.GetComponent<Rigidbody>()); 
                Destroy (gameObject.GetComponent<BoxCollider>());
                Destroy (other.GetComponent<BoxCollider>());

                other.GetComponent<SpriteRenderer>().sortingOrder = 20;
                gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 5;


                // The dragged cap and its first child are hidden and the target's sprite is shown
                // at full alpha, so the cap appears to sit on the bottle.
                gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0f);
                gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0f);

                other.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                if (cheerPending)
                {
                    SoundManager.instance.PlayEffect(
                        SoundManager.instance.arrayOfCheerUps[
                            Random.Range(0,
                                SoundManager.instance.
                                    arrayOfCheerUps.Length)]);
                    SoundManager.instance.PlayEffect(SoundManager.instance.otherSound);
                    GameObject.Find("task").GetComponent<ParticleSystem>().Play();
                    cheerPending = false;
                }


                  // The target bounces to local (0, 0.56) while scaling to 1. dragBottle is called
                  // when the 0.5-second scale finishes, before the 0.7-second bounce ends.
                  other.transform.DOLocalMove(new Vector3(0,0.56f, 0), 0.7f,false)
                .SetEase(Ease.OutBounce)
                 .OnComplete(()=>
                     {
              });
                other.transform.DOScale(new Vector3(1, 1, 0f), 0.5f)
                    .SetEase(Ease.OutElastic)
                    .OnComplete(()=>
                    {
                        GameObject.Find("s5_Nailpolish").GetComponent<s5_Nailpolish>().dragBottle();
                    });
                        



            }
        }



        // Second box block: runs on the same boxCol object as the packing block above, but for
        // objects tagged "packs".
        if (transform.gameObject.transform.name == "boxCol")
        {
            Debug.Log("crack1*******");
            cheerPending = true;
            if (other.transform.tag == ("packs"))
            {
                Debug.Log("crack2*******");
                Destroy(other.gameObject.GetComponent<s5_drag>());
                Destroy(other.gameObject.GetComponent<BoxCollider>());
               
                    // DOPause pauses the DOTween tweens on this transform rather than killing
                    // them, before new tweens start below.
                    other.gameObject.transform.DOPause();

                GameObject.Find("pointer_1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                    if (cheerPending)
                    {
                        SoundManager.instance.PlayEffect(
                            SoundManager.instance.arrayOfCheerUps[
                                Random.Range(0,
                                    SoundManager.instance.
                                        arrayOfCheerUps.Length)]);
                        SoundManager.instance.PlayEffect(SoundManager.instance.otherSound);
                        GameObject.Find("hit" + Random.Range(1, 4)).GetComponent<ParticleSystem>().Play();
                        cheerPending = false;
                    }
                // After reparenting under Packs, bottleCheck 1, 2 or 3 picks slot x 0.66, 0 or
                // -0.66. Higher bottleCheck values get higher sorting orders, so bottle 3 draws
                // over 2 and 2 over 1. Any other value leaves the pack in place, but it still
                // scales and advances.
                other.transform.parent = GameObject.Find("Packs").transform;

                if (s5_Nailpolish.bottleCheck == 1)
                    {
                    other.GetComponent<SpriteRenderer>().sortingOrder = 6;
                    other.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 5;
                    other.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 9;
                        other.gameObject.transform.DOLocalMove(new Vector3(0.66f, 0.29f, 0f), 0.7f,false)
                      .SetEase(Ease.OutBounce)
                       .OnComplete(() =>
                       {
                         });
                    }

                if (s5_Nailpolish.bottleCheck == 2)
                {
                    
                        other.GetComponent<SpriteRenderer>().sortingOrder = 8;
                        other.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 7;
                    other.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 9;
                        other.gameObject.transform.DOLocalMove(new Vector3(0f, 0.29f, 0f), 0.7f,false)
                      .SetEase(Ease.OutBounce)
                       .OnComplete(() =>
                       {
                         });
                    
                }

                if (s5_Nailpolish.bottleCheck == 3)
                {
                   
                        other.GetComponent<SpriteRenderer>().sortingOrder = 9;
                        other.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 8;
                    other.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 10;
                        other.gameObject.transform.DOLocalMove(new Vector3(-0.66f, 0.29f, 0f), 0.7f, false)
                      .SetEase(Ease.OutBounce)
                       .OnComplete(() =>
                       {
                         });
                }

                // nextBottle on s5_Nailpolish runs when this 0.5-second scale finishes, not when
                // the bounce move does.
                other.transform.DOScale(new Vector3(1f, 1f, 0f), 0.5f)
                    .SetEase(Ease.OutElastic)
                    .OnComplete(() =>
                    {
                        GameObject.Find("s5_Nailpolish").GetComponent<s5_Nailpolish>().nextBottle();
                    });
            }
        }

        // Shop rack: objects tagged "items" dropped on the "col" object.
        if (transform.gameObject.transform.name == "col")
        {
                Debug.Log("rack items*******");
                cheerPending = true;
                if (other.transform.tag == ("items"))
                {
                Destroy(other.GetComponent<s6_drag>());
                Destroy(other.GetComponent<BoxCollider>());

                    other.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 9;
                    // Builds the item code from the fifth and sixth name characters; for example,
                    // "item12" gives "12", stored as 12 in s6_Shop.itemNmbr. A shorter name or
                    // non-digit characters make the indexer or int.Parse throw.
                    number = other.transform.gameObject.name[4].ToString() + other.transform.gameObject.name[5].ToString();
                    s6_Shop.itemNmbr.Add(int.Parse(number));
                    print(number);
                if (cheerPending)
                {
                    SoundManager.instance.PlayEffect(
                        SoundManager.instance.arrayOfCheerUps[
                            Random.Range(0,
                                SoundManager.instance.
                                    arrayOfCheerUps.Length)]);

                    GameObject.Find("hit" + Random.Range(1, 4)).GetComponent<ParticleSystem>().Play();
                    GameObject.Find("task").GetComponent<ParticleSystem>().Play();

                    SoundManager.instance.PlayEffect(SoundManager.instance.otherSound);
                    cheerPending = false;
                }
                // DOKill stops earlier tweens on the item before it jumps under shopItems to a
                // random spot, x -0.99 to 0.04 and y -0.44 to -0.04; the float Range includes both
                // ends.
                other.gameObject.transform.parent = GameObject.Find("shopItems").transform;
                   other.transform.DOKill();
                    other.transform.DOLocalJump(new Vector3(Random.Range(-0.99f, 0.04f), Random.Range(-0.44f, -0.04f), 0f), 1f, 1, 0.5f)
                    .SetEase(Ease.Linear)
                .OnComplete(() =>
                {
                });

                }

        }


        // Final item slot: the same "col" object, but matching an object named exactly "item", so
        // it runs alongside the shop block for the same contact.
        if (transform.gameObject.transform.name == "col")
        {
            cheerPending = true;
            if (other.transform.name == ("item"))
            {
                Destroy(other.GetComponent<s7_drag>());
                Destroy(other.GetComponent<BoxCollider>());

                // Sorting orders put the item at 7, under the free-tag sprite at 8 and its two
                // tk2d text meshes at 9.
                other.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 7;
                GameObject.Find("free-tag").gameObject.GetComponent<SpriteRenderer>().sortingOrder = 8;
                GameObject.Find("free-tag").transform.GetChild(0).gameObject.GetComponent<tk2dTextMesh>().SortingOrder = 9;
                GameObject.Find("free-tag").transform.GetChild(1).gameObject.GetComponent<tk2dTextMesh>().SortingOrder = 9;

                other.transform.DOKill();
                if (cheerPending)
                {
                    SoundManager.instance.PlayEffect(
                        SoundManager.instance.arrayOfCheerUps[
                            Random.Range(0,
                                SoundManager.instance.
                                    arrayOfCheerUps.Length)]);
                    GameObject.Find("hit" + Random.Range(1, 4)).GetComponent<ParticleSystem>().Play();
                    GameObject.Find("task").GetComponent<ParticleSystem>().Play();
                    SoundManager.instance.PlayEffect(SoundManager.instance.otherSound);
                    cheerPending = false;
                }

                GameObject.Find("pointer_3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0);
                // The item jumps to (0.67, -1.56) in 0.7 seconds while shrinking to zero and
                // spinning 180 degrees over 1.2 seconds. nextItem on s7_Final fires when the jump
                // ends, before the shrink and spin finish.
                other.transform.DOLocalJump(new Vector3(0.67f, -1.56f, 0f), 1f, 1, 0.7f)
                    .SetEase(Ease.Linear)
                 .OnComplete(() =>
                 {
                        GameObject.Find("s7_Final").GetComponent<s7_Final>().nextItem();
                 });
                other.transform.DOScale(new Vector3(0, 0, 0f), 1.2f)
                    .SetEase(Ease.Linear);
                other.transform.DORotate(new Vector3(0, 0, 180f), 1.2f, RotateMode.FastBeyond360).SetEase(Ease.Linear);
            }
        }
	}

	/// <summary>
	/// Unity calls this every physics step while a collider stays inside the trigger. Only an
	/// object named "Flame" has an effect: the flare particles start and this object's alpha drops
	/// by 0.007 per call, so from full alpha it takes about 143 calls to reach zero or below.
	/// </summary>
	void OnTriggerStay(Collider other){
		if(other.transform.name == "Flame"){
            print("a");
			if (transform.gameObject.transform.tag == "cracks"){

              
                  print("b");

            }
            GameObject.Find("flare").GetComponent<ParticleSystem>().Play();
			// Once alpha is no longer above zero, the next call removes this script, Rigidbody and
			// collider so no more trigger events arrive. It also hides the first child, parks the
			// object under cracks and stops the flare.
			if (gameObject.GetComponent<SpriteRenderer>().color.a > 0)
			{
				// RGB is reset to white on every step, so any tint is replaced and only the alpha
				// carries over.
				gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, gameObject.GetComponent<SpriteRenderer> ().color.a - 0.007f);
			}
			else
			{
                Destroy (gameObject.GetComponent<CollisionScript>());
                Destroy(gameObject.GetComponent<Rigidbody>());
                Destroy (gameObject.GetComponent<BoxCollider>());
                gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
                gameObject.transform.parent = GameObject.Find("cracks").transform;
				GameObject.Find ("flare").GetComponent<ParticleSystem> ().Stop ();
				
			}
		}
	}

	/// <summary>
	/// Leaving any trigger, not only the flame, stops the flare unless selBtn is 4, in which case
	/// the flare keeps playing.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		if (GameManager.Instance.selBtn == 4)
		{
           
           
		}
		else
		{
			
			GameObject.Find ("flare").GetComponent<ParticleSystem> ().Stop ();
		}
	}

	/// <summary>
	/// Pops the cap named "cap" + bottleCheck + "a" to scale (1, 1, 0) with an elastic ease over
	/// 0.5 seconds, the same scale tween used in the cap branch.
	/// </summary>
	void capped()
	{
        GameObject.Find("cap" + s5_Nailpolish.bottleCheck + "a").transform.DOScale(new Vector3(1f, 1f, 0f), 0.5f)
            .SetEase(Ease.OutElastic)
            .OnComplete(() =>
            {
            });
    }

    // Update is called once per frame
    void Update () {
		
	}
}
