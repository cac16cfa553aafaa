/*
 * Runs the packing step for the one kit chosen by GameManager.Instance.selBtn (1 to 4). Start
 * slides the matching box in, and its tween completion makes the first kitPackIn call. Each
 * kitPackIn call with kitPack 1 to 3 runs the belt and moves pack1, pack2 or pack3 in, and showBtn
 * then stops the belt and makes that pack draggable. A kitPackIn call that lifts kitPack above 3
 * enables the box's button, and so does Update once the matching child object holds three
 * children. tapBox closes the box and shows the next arrow, and next writes a PlayerPrefs key from
 * selUnlockCount before loading build index 1.
 */
using UnityEngine;

using DG.Tweening;

public class s3_Packing : MonoBehaviour
{
        public GameObject box1;

        public GameObject box2;

        public GameObject box3;

        public GameObject box4;

        /// <summary>
        /// Set the first time Update sees three children under the selected child object, so Update
        /// enables the box button only once. It is never cleared, so later child counts do not
        /// re-enable the button from there.
        /// </summary>
        private bool boxFull;

        private void Start()
        {
                Camera.main.aspect = 1.5f;
                // kitPackIn increments before it tests, so starting from 0 makes its first call
                // bring in pack1 and its fourth call end the packing.
                GameManager.Instance.kitPack = 0;
                // All four buttons start disabled so no box can be tapped during packing. Only
                // kitPackIn's final call or Update turns the selected one back on.
                box1.GetComponent<tk2dButton>().enabled = false;
                box2.GetComponent<tk2dButton>().enabled = false;
                box3.GetComponent<tk2dButton>().enabled = false;
                box4.GetComponent<tk2dButton>().enabled = false;
                // The four branches are exclusive by value. A selBtn outside 1 to 4 activates no
                // box and starts no tween, so kitPackIn is never reached from here.
                if (GameManager.Instance.selBtn == 1)
                {
                        box1.SetActive(true);
                        box2.SetActive(false);
                        box3.SetActive(false);
                        box4.SetActive(false);
                        box1.GetComponent<tk2dButton>().enabled = false;
                        // The box bounces into place over 0.7 seconds, and the first pack starts
                        // moving only when that tween completes.
                        box1.transform.DOLocalMove(new Vector3(2.76f, -0.65f, 0f), 0.7f).SetEase(Ease.OutBounce).OnComplete(delegate
                        {
                                kitPackIn();
                        });
                }
                if (GameManager.Instance.selBtn == 2)
                {
                        box2.SetActive(true);
                        box1.SetActive(false);
                        box3.SetActive(false);
                        box4.SetActive(false);
                        box2.GetComponent<tk2dButton>().enabled = false;
                        box2.transform.DOLocalMove(new Vector3(2.76f, -0.65f, 0f), 0.7f).SetEase(Ease.OutBounce).OnComplete(delegate
                        {
                                kitPackIn();
                        });
                }
                if (GameManager.Instance.selBtn == 3)
                {
                        box3.SetActive(true);
                        box1.SetActive(false);
                        box2.SetActive(false);
                        box4.SetActive(false);
                        box3.GetComponent<tk2dButton>().enabled = false;
                        box3.transform.DOLocalMove(new Vector3(2.76f, -0.65f, 0f), 0.7f).SetEase(Ease.OutBounce).OnComplete(delegate
                        {
                                kitPackIn();
                        });
                }
                if (GameManager.Instance.selBtn == 4)
                {
                        box4.SetActive(true);
                        box3.SetActive(false);
                        box1.SetActive(false);
                        box2.SetActive(false);
                        box4.GetComponent<tk2dButton>().enabled = false;
                        // Box four stops at y -0.58 rather than the -0.65 used for the other
                        // three.
                        box4.transform.DOLocalMove(new Vector3(2.76f, -0.58f, 0f), 0.7f).SetEase(Ease.OutBounce).OnComplete(delegate
                        {
                                kitPackIn();
                        });
                }
        }

        /// <summary>
        /// Called first when the box finishes sliding in, then by CollisionScript once per placed pack.
        /// Counts 1, 2 and 3 bring in pack1 to pack3, and the fourth call (count above 3) ends the
        /// packing.
        /// </summary>
        public void kitPackIn()
        {
                GameManager.Instance.kitPack++;
                // No pack is moved in this branch, so showBtn is not called and no further pack
                // becomes draggable.
                if (GameManager.Instance.kitPack > 3)
                {
                        print("scene completed");
                        GameObject.Find("pointer_2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                        if (GameManager.Instance.selBtn == 1)
                        {
                                box1.GetComponent<tk2dButton>().enabled = true;
                        }
                        if (GameManager.Instance.selBtn == 2)
                        {
                                box2.GetComponent<tk2dButton>().enabled = true;
                        }
                        if (GameManager.Instance.selBtn == 3)
                        {
                                box3.GetComponent<tk2dButton>().enabled = true;
                        }
                        if (GameManager.Instance.selBtn == 4)
                        {
                                box4.GetComponent<tk2dButton>().enabled = true;
                        }
                        // Removing the CollisionScript, Rigidbody and BoxCollider from boxCol
                        // means that script can no longer call kitPackIn. Object.Destroy runs at
                        // the end of the current frame, so the components stay attached until
                        // then.
                        Object.Destroy(GameObject.Find("boxCol").GetComponent<CollisionScript>());
                        Object.Destroy(GameObject.Find("boxCol").GetComponent<Rigidbody>());
                        Object.Destroy(GameObject.Find("boxCol").GetComponent<BoxCollider>());
                }
                else
                {
                        // Belt lines and gears only animate while a pack is travelling, and
                        // showBtn stops them again.
                        GameObject.Find("Lines").GetComponent<Animator>().enabled = true;
                        for (int i = 0; i < GameObject.Find("gears").transform.childCount; i++)
                        {
                                // A -360 degree turn with FastBeyond360 and Incremental loops
                                // spins each gear clockwise without end, until DOKill.
                                GameObject.Find("gears").transform.GetChild(i).transform.DORotate(new Vector3(0f, 0f, -360f), 2f, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);
                        }
                        // The pack name is built from the counter. For example, kitPack 2 moves
                        // the object named pack2 to (-4.28, -1.37) over 1.2 seconds at constant
                        // speed.
                        GameObject.Find("pack" + GameManager.Instance.kitPack).transform.DOLocalMove(new Vector3(-4.28f, -1.37f, 0f), 1.2f).SetEase(Ease.Linear).OnComplete(delegate
                        {
                                showBtn();
                        });
                }
        }

        /// <summary>
        /// Runs when a pack reaches the end of the belt. It stops the line animation and kills
        /// every gear tween, then adds drag and scale behaviour to the pack found by the current
        /// kitPack value.
        /// </summary>
        private void showBtn()
        {
                GameObject.Find("Lines").GetComponent<Animator>().enabled = false;
                for (int i = 0; i < GameObject.Find("gears").transform.childCount; i++)
                {
                        GameObject.Find("gears").transform.GetChild(i).transform.DOKill();
                }
                GameObject.Find("pack" + GameManager.Instance.kitPack).AddComponent<s3_drag>();
                GameObject.Find("pack" + GameManager.Instance.kitPack).AddComponent<ScaleBtnEffect>();
        }

        /// <summary>
        /// Finishes the kit: the selected box's button is disabled and its sprite made fully
        /// transparent, pointer_2 is hidden, and boxfront gets the closed box sprite.
        /// </summary>
        private void tapBox()
        {
                if (GameManager.Instance.selBtn == 1)
                {
                        box1.GetComponent<tk2dButton>().enabled = false;
                        box1.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                }
                if (GameManager.Instance.selBtn == 2)
                {
                        box2.GetComponent<tk2dButton>().enabled = false;
                        box2.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                }
                if (GameManager.Instance.selBtn == 3)
                {
                        box3.GetComponent<tk2dButton>().enabled = false;
                        box3.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                }
                if (GameManager.Instance.selBtn == 4)
                {
                        box4.GetComponent<tk2dButton>().enabled = false;
                        box4.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                }
                GameObject.Find("pointer_2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                GameObject.Find("boxfront").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s2_MoldColors/Kits/Placing in Boxes/closedbox");
                // The next arrow scales up with an elastic ease over 0.5 seconds, and only then
                // does nextbtn enable its LeftArrowEffect.
                GameObject.Find("next").transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutElastic).OnComplete(delegate
                {
                        nextbtn();
                });
                // The int overload of Random.Range excludes its upper bound, so with five clips
                // the index falls between 0 and 4.
                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
                GameObject.Find("endtask").GetComponent<AudioSource>().Play();
                // next reads this count to choose which PlayerPrefs key to set.
                GameManager.Instance.selUnlockCount++;
                // Clears the mold and colour choices so the next kit starts with empty lists.
                s1_Lipstick.moldNumber.Clear();
                s2_MoldColors.colorSel.Clear();
        }

        private void nextbtn()
        {
                GameObject.Find("next").GetComponent<LeftArrowEffect>().enabled = true;
        }

        /// <summary>
        /// Maps the count of finished kits to a key: 1 sets LEVEL_2_LOCKED, 2 sets LEVEL_3_LOCKED
        /// and 3 sets LEVEL_4_LOCKED, each to 1. Any other count sets no key, and build index 1
        /// loads in every case.
        /// </summary>
        private void next()
        {
                if (GameManager.Instance.selUnlockCount == 1)
                {
                        PlayerPrefs.SetInt("LEVEL_2_LOCKED", 1);
                }
                if (GameManager.Instance.selUnlockCount == 2)
                {
                        PlayerPrefs.SetInt("LEVEL_3_LOCKED", 1);
                }
                if (GameManager.Instance.selUnlockCount == 3)
                {
                        PlayerPrefs.SetInt("LEVEL_4_LOCKED", 1);
                }
                Application.LoadLevel(1);
        }

        /// <summary>
        /// Forces landscape orientation on every frame.
        /// </summary>
        private void Update()
        {
                Screen.orientation = ScreenOrientation.LandscapeLeft;
                // For selBtn 2, this watches child2 instead. When child2 holds exactly three
                // children, the box2 button is enabled and boxFull stops the check from firing
                // again, even if the count drops and returns to three.
                if (GameManager.Instance.selBtn == 1 && GameObject.Find("child1").transform.childCount == 3 && !boxFull)
                {
                        box1.GetComponent<tk2dButton>().enabled = true;
                        boxFull = true;
                }
                if (GameManager.Instance.selBtn == 2 && GameObject.Find("child2").transform.childCount == 3 && !boxFull)
                {
                        box2.GetComponent<tk2dButton>().enabled = true;
                        boxFull = true;
                }
                if (GameManager.Instance.selBtn == 3 && GameObject.Find("child3").transform.childCount == 3 && !boxFull)
                {
                        box3.GetComponent<tk2dButton>().enabled = true;
                        boxFull = true;
                }
                if (GameManager.Instance.selBtn == 4 && GameObject.Find("child4").transform.childCount == 3 && !boxFull)
                {
                        box4.GetComponent<tk2dButton>().enabled = true;
                        boxFull = true;
                }
        }
}
