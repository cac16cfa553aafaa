/*
 * Runs the fridge step: the lid opens, three molds are sent along the belt one at a time, and the
 * freezing effect runs once the lid is closed again. GameManager.Instance.selBtn picks the mold
 * set, 4 for the second set and any other value for the first. s1_Lipstick.moldNumber supplies the
 * sprite number for each mold in order. The lid tween in tapLid calls showMold, which brings a
 * mold in and hands it to dragMold, and nextMold resets the mold and calls showMold again. The
 * fourth showMold call rewires the lid to tapClose, and the close tween starts the freezing, which
 * ends by showing the next arrow.
 */
using UnityEngine;

using DG.Tweening;

public class s4_Fridge : MonoBehaviour
{
        /// <summary>
        /// Index into s1_Lipstick.moldNumber for the next mold to show. showMold reads it and then
        /// increments it, so molds one to three use entries 0 to 2.
        /// </summary>
        private int arrayIndexCount;

        public GameObject actualMold1;

        public GameObject actualMold2;

        public GameObject molds1;

        public GameObject molds2;

        private void Start()
        {
                // showMold increments before it tests, so from 0 its first three calls send molds
                // and its fourth switches the lid to closing.
                GameManager.Instance.moldInFridge = 0;
                GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                Camera.main.aspect = 1.5f;
                // Only the chosen set is active, so each later use of actualMold1 or actualMold2
                // is decided by the same selBtn test.
                if (GameManager.Instance.selBtn == 4)
                {
                        actualMold1.SetActive(false);
                        molds1.SetActive(false);
                        actualMold2.SetActive(true);
                        molds2.SetActive(true);
                }
                else
                {
                        actualMold1.SetActive(true);
                        molds1.SetActive(true);
                        actualMold2.SetActive(false);
                        molds2.SetActive(false);
                }
        }

        /// <summary>
        /// Disables the lid so taps are ignored while it opens, hides pointer1, and squashes the
        /// lid to 30% height over 0.7 seconds before the first showMold call.
        /// </summary>
        private void tapLid()
        {
                GameObject.Find("lid").GetComponent<tk2dButton>().enabled = false;
                GameObject.Find("pointer1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                GameObject.Find("lid").transform.DOScale(new Vector3(1f, 0.3f, 1f), 0.7f).SetEase(Ease.Linear).OnComplete(delegate
                {
                        showMold();
                });
        }

        private void showMold()
        {
                print("in");
                GameManager.Instance.moldInFridge++;
                // The fourth call lands here, after three molds have been placed. moldInFridge is
                // 4 at this point and no mold is moved.
                if (GameManager.Instance.moldInFridge > 3)
                {
                        print("close the lid");
                        // The lid button is reused: its TouchUp is set to tapClose and it is
                        // re-enabled, with pointer2 shown in place of pointer1.
                        GameObject.Find("lid").GetComponent<tk2dButton>().TouchUp = "tapClose";
                        GameObject.Find("lid").GetComponent<tk2dButton>().enabled = true;
                        GameObject.Find("pointer2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                }
                else
                {
                        // The belt line animation, the loop sound and the endless gear spins run
                        // while a mold travels, and dragMold stops all three.
                        GameObject.Find("Lines").GetComponent<Animator>().enabled = true;
                        SoundManager.instance.PlayLoop(SoundManager.instance.beltSound);
                        for (int i = 0; i < GameObject.Find("gears").transform.childCount; i++)
                        {
                                GameObject.Find("gears").transform.GetChild(i).transform.DORotate(new Vector3(0f, 0f, -360f), 2f, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);
                        }
                        print("in else");
                        if (GameManager.Instance.selBtn == 4)
                        {
                                print("g");
                                // Sprite paths end in the moldNumber entry. For example, an entry
                                // of 2 loads mold2, fill2 and color2 from the nail polish folders.
                                actualMold2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Empty Bottles/mold" + s1_Lipstick.moldNumber[arrayIndexCount]);
                                GameObject.Find("moldMix").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Uncolored Fills/fill" + s1_Lipstick.moldNumber[arrayIndexCount]);
                                GameObject.Find("colorMold").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Uncolored Fills/color" + s1_Lipstick.moldNumber[arrayIndexCount]);
                                // Resources.Load gives the sprite its asset name, so an entry of 3
                                // yields fill3 and shifts moldMix 0.1 to the right. Every other
                                // number keeps moldMix at x 0, and colorMold gets the same
                                // position either way.
                                if (GameObject.Find("moldMix").GetComponent<SpriteRenderer>().sprite.name == "fill3")
                                {
                                        GameObject.Find("colorMold").transform.localPosition = new Vector3(0f, -0.56f);
                                        GameObject.Find("moldMix").transform.localPosition = new Vector3(0.1f, -0.55f);
                                }
                                else
                                {
                                        GameObject.Find("colorMold").transform.localPosition = new Vector3(0f, -0.56f);
                                        GameObject.Find("moldMix").transform.localPosition = new Vector3(0f, -0.55f);
                                }
                                // The slot sprites mold1 to mold3 and moldMix1 to moldMix3 are
                                // filled in send order, so index 0 sets slot 1 and index 2 sets
                                // slot 3.
                                if (arrayIndexCount == 0)
                                {
                                        GameObject.Find("mold1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Empty Bottles/mold" + s1_Lipstick.moldNumber[arrayIndexCount]);
                                        GameObject.Find("moldMix1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Uncolored Fills/fill" + s1_Lipstick.moldNumber[arrayIndexCount]);
                                        GameObject.Find("colorMold").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Uncolored Fills/color" + s1_Lipstick.moldNumber[arrayIndexCount]);
                                }
                                if (arrayIndexCount == 1)
                                {
                                        GameObject.Find("mold2").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Empty Bottles/mold" + s1_Lipstick.moldNumber[arrayIndexCount]);
                                        GameObject.Find("moldMix2").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Uncolored Fills/fill" + s1_Lipstick.moldNumber[arrayIndexCount]);
                                        GameObject.Find("colorMold").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Uncolored Fills/color" + s1_Lipstick.moldNumber[arrayIndexCount]);
                                }
                                if (arrayIndexCount == 2)
                                {
                                        GameObject.Find("mold3").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Empty Bottles/mold" + s1_Lipstick.moldNumber[arrayIndexCount]);
                                        GameObject.Find("moldMix3").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Uncolored Fills/fill" + s1_Lipstick.moldNumber[arrayIndexCount]);
                                        GameObject.Find("colorMold").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Uncolored Fills/color" + s1_Lipstick.moldNumber[arrayIndexCount]);
                                }
                                // The mold travels to (-0.09, -1.9) over 1.5 seconds. dragMold
                                // runs only when this tween completes, and by then arrayIndexCount
                                // has already advanced.
                                actualMold2.transform.DOLocalMove(new Vector3(-0.09f, -1.9f, 0f), 1.5f).SetEase(Ease.Linear).OnComplete(delegate
                                {
                                        dragMold();
                                });
                        }
                        else
                        {
                                print("h");
                                // Other selBtn values use the lipstick folder. This branch loads
                                // only the mold and fill sprites and leaves colorMold and the
                                // positions as they are.
                                actualMold1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Lipstick Mixing/mold" + s1_Lipstick.moldNumber[arrayIndexCount]);
                                GameObject.Find("moldMix").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Lipstick Mixing/fill" + s1_Lipstick.moldNumber[arrayIndexCount]);
                                actualMold1.transform.DOLocalMove(new Vector3(-0.09f, -1.9f, 0f), 1.5f).SetEase(Ease.Linear).OnComplete(delegate
                                {
                                        dragMold();
                                });
                                if (arrayIndexCount == 0)
                                {
                                        GameObject.Find("mold1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Lipstick Mixing/mold" + s1_Lipstick.moldNumber[arrayIndexCount]);
                                        GameObject.Find("moldMix1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Lipstick Mixing/fill" + s1_Lipstick.moldNumber[arrayIndexCount]);
                                }
                                if (arrayIndexCount == 1)
                                {
                                        GameObject.Find("mold2").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Lipstick Mixing/mold" + s1_Lipstick.moldNumber[arrayIndexCount]);
                                        GameObject.Find("moldMix2").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Lipstick Mixing/fill" + s1_Lipstick.moldNumber[arrayIndexCount]);
                                }
                                if (arrayIndexCount == 2)
                                {
                                        GameObject.Find("mold3").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Lipstick Mixing/mold" + s1_Lipstick.moldNumber[arrayIndexCount]);
                                        GameObject.Find("moldMix3").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Lipstick Mixing/fill" + s1_Lipstick.moldNumber[arrayIndexCount]);
                                }
                        }
                        // This increment happens at once, before the tween completes, so the next
                        // showMold call reads the following entry.
                        arrayIndexCount++;
                }
        }

        /// <summary>
        /// Runs when a mold reaches its stop. The belt animation, loop sound and gear tweens all
        /// end, and then the mold becomes draggable.
        /// </summary>
        private void dragMold()
        {
                GameObject.Find("Lines").GetComponent<Animator>().enabled = false;
                SoundManager.instance.StopLoop();
                for (int i = 0; i < GameObject.Find("gears").transform.childCount; i++)
                {
                        GameObject.Find("gears").transform.GetChild(i).transform.DOKill();
                }
                // The collider enabled matches the mold count, so the second mold enables the
                // BoxCollider on col2.
                GameObject.Find("col" + GameManager.Instance.moldInFridge).GetComponent<BoxCollider>().enabled = true;
                if (GameManager.Instance.selBtn == 4)
                {
                        actualMold2.AddComponent<s4_drag>();
                        actualMold2.AddComponent<ScaleBtnEffect>();
                }
                else
                {
                        actualMold1.AddComponent<s4_drag>();
                        actualMold1.AddComponent<ScaleBtnEffect>();
                }
        }

        /// <summary>
        /// Called by CollisionScript once a mold is placed. It resets the mold to x = -11 off
        /// screen and to full opacity, then sends the next one.
        /// </summary>
        public void nextMold()
        {
                if (GameManager.Instance.selBtn == 4)
                {
                        actualMold2.transform.localPosition = new Vector3(-11f, -1.9f);
                        actualMold2.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                        // The mold's first child sprite is also restored to full opacity, along
                        // with the mold itself.
                        actualMold2.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                }
                else
                {
                        actualMold1.transform.localPosition = new Vector3(-11f, -1.9f);
                        actualMold1.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                        actualMold1.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                }
                // After the third mold is placed, this call raises moldInFridge to 4 and switches
                // the lid to closing instead of sending another mold.
                showMold();
        }

        /// <summary>
        /// Closes the lid: the button is disabled, pointer2 is hidden, and the lid scales back to
        /// full height over 0.7 seconds before freezing starts.
        /// </summary>
        private void tapClose()
        {
                GameObject.Find("lid").GetComponent<tk2dButton>().enabled = false;
                GameObject.Find("pointer2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                GameObject.Find("lid").transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.Linear).OnComplete(delegate
                {
                        startFreezing();
                });
        }

        private void startFreezing()
        {
                // The snow particles start at once, while the coroutine first waits half a second.
                StartCoroutine(freezing());
                GameObject.Find("snow").GetComponent<ParticleSystem>().Play();
        }

        /// <summary>
        /// Fades Ice in by 0.005 alpha per step, with a 0.01 second wait between steps. From alpha
        /// 0 that is about 200 steps, and each wait lasts at least one frame, so the fade takes 2
        /// seconds or longer. The colour's RGB is reset to white on every step.
        /// </summary>
        private System.Collections.IEnumerator freezing()
        {
                yield return new WaitForSeconds(0.5f);
                // The loop ends once alpha reaches 1. An Ice already at full alpha skips the loop
                // and finishes right after the first wait.
                while (GameObject.Find("Ice").GetComponent<SpriteRenderer>().color.a < 1f)
                {
                        GameObject.Find("Ice").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("Ice").GetComponent<SpriteRenderer>().color.a + 0.005f);
                        yield return new WaitForSeconds(0.01f);
                }
                print("mold freeezed");
                GameObject.Find("snow").GetComponent<ParticleSystem>().Stop();
                GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
                GameObject.Find("endtask").GetComponent<AudioSource>().Play();
                // The next arrow scales in with an elastic ease over 0.5 seconds, and then nextbtn
                // enables its LeftArrowEffect.
                GameObject.Find("next").transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutElastic).OnComplete(delegate
                {
                        nextbtn();
                });
                TsAdsManager.ShowUnityAd();
        }

        private void nextbtn()
        {
                GameObject.Find("next").GetComponent<LeftArrowEffect>().enabled = true;
        }

        private void next()
        {
                arrayIndexCount = 0;
                Application.LoadLevel(4);
        }

        private void Update()
        {
                // Forces landscape orientation on every frame.
                Screen.orientation = ScreenOrientation.LandscapeLeft;
        }
}
