/*
 * Runs a bottling sequence for up to three nail polish bottles, one per call of Start. Each pass
 * sets up the next pack and colorMold from the mold numbers in s1_Lipstick and the colors in
 * s2_MoldColors. It then chains tweens: the box drops in, the pack slides over, and the cap drops
 * and becomes draggable. bottleCheck is one-based and names the scene objects, while
 * arrayIndexCount is zero-based and indexes the arrays, and Start raises both. The public
 * dragBottle and nextBottle continue the chain, and nextBottle either starts the next bottle or,
 * after the third, closes the cover and shows the next button.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class s5_Nailpolish : MonoBehaviour
{

    /// <summary>
    /// Zero-based slot into s1_Lipstick.moldNumber and s2_MoldColors.colorSel, raised at the end of
    /// each Start, so it reaches 3 after the third bottle.
    /// </summary>
    private int arrayIndexCount;
    /// <summary>
    /// Static, so it keeps its count across scene loads; it is raised at the top of Start, so the
    /// first pass uses pack1, colorMold1 and cap1, and in this class only next resets it.
    /// </summary>
    public static int bottleCheck=0;

    private void Start()
	{
    Camera.main.aspect=1.5f;
    bottleCheck++;
    // The three branches do the same work and run only for slots 0 to 2. The fill is tinted with
    // the chosen color and given the uncolored fill sprite matching the mold number.
    if(arrayIndexCount==0){
             GameObject.Find("pack"+bottleCheck).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Empty Bottles/mold"+s1_Lipstick.moldNumber[arrayIndexCount]);
             GameObject.Find("colorMold"+bottleCheck).GetComponent<SpriteRenderer>().color = s2_MoldColors.colorSel[arrayIndexCount];     
             GameObject.Find("colorMold"+bottleCheck).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Uncolored Fills/color"+s1_Lipstick.moldNumber[arrayIndexCount]);
        }
        if(arrayIndexCount==1){
         GameObject.Find("pack"+bottleCheck).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Empty Bottles/mold"+s1_Lipstick.moldNumber[arrayIndexCount]);
         GameObject.Find("colorMold"+bottleCheck).GetComponent<SpriteRenderer>().color = s2_MoldColors.colorSel[arrayIndexCount];     
         GameObject.Find("colorMold"+bottleCheck).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Uncolored Fills/color"+s1_Lipstick.moldNumber[arrayIndexCount]);
        }
        if(arrayIndexCount==2){
         GameObject.Find("pack"+bottleCheck).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Empty Bottles/mold"+s1_Lipstick.moldNumber[arrayIndexCount]);
         GameObject.Find("colorMold"+bottleCheck).GetComponent<SpriteRenderer>().color = s2_MoldColors.colorSel[arrayIndexCount];     
         GameObject.Find("colorMold"+bottleCheck).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Uncolored Fills/color"+s1_Lipstick.moldNumber[arrayIndexCount]);
        }

    GameObject.Find("Lines").GetComponent<Animator>().enabled=true;
     // One full turn every 2 seconds; incremental loops keep the angle growing instead of snapping
     // back to the start.
     for(int i=0; i<GameObject.Find("gears").transform.childCount; i++){
             GameObject.Find("gears").transform.GetChild(i).transform.DORotate(new Vector3(0, 0, -360), 2f, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);  
            }

    // Every pack already showing the mold3 sprite gets its first child moved to a fixed local
    // offset; all three packs are checked on each pass, not just the current one.
    if(GameObject.Find("pack1").GetComponent<SpriteRenderer>().sprite.name=="mold3"){
        GameObject.Find("pack1").transform.GetChild(0).localPosition=new Vector3(-0.008f ,-0.568f,0);
    }
    if(GameObject.Find("pack2").GetComponent<SpriteRenderer>().sprite.name=="mold3"){
        GameObject.Find("pack2").transform.GetChild(0).localPosition=new Vector3(-0.008f ,-0.568f,0);
    }
    if(GameObject.Find("pack3").GetComponent<SpriteRenderer>().sprite.name=="mold3"){
        GameObject.Find("pack3").transform.GetChild(0).localPosition=new Vector3(-0.008f ,-0.568f,0);
    }
          // The callbacks read only bottleCheck, so raising arrayIndexCount below, before they
          // run, does not change which objects they move.
          GameObject.Find("box").transform.DOLocalMove(new Vector3(2.76f, -1.76f, 0), 1f, false).SetEase(Ease.OutBounce).OnComplete(() =>{
            showBottle();
          });
        
    arrayIndexCount++;
	}
   

    private void showBottle()
    {
         GameObject.Find("pack"+bottleCheck).transform.DOLocalMove(new Vector3(-5.16f, 0.25f, 0), 1.2f, false).SetEase(Ease.Linear).OnComplete(() =>{
            showcap();
          });
    }

    private void showcap()
    {
    // Stops the line animation once the pack has reached its place.
    GameObject.Find("Lines").GetComponent<Animator>().enabled=false;
    for(int i=0; i<GameObject.Find("gears").transform.childCount; i++){
             // Kills the gears' looping tweens, as the next Start adds a new one to each gear.
             GameObject.Find("gears").transform.GetChild(i).transform.DOKill();   
            }

    GameObject.Find("cap"+bottleCheck).transform.DOLocalMove(new Vector3(-0.51f, 0.72f, 0), 0.7f, false).SetEase(Ease.OutBounce).OnComplete(() =>{
        dragcap();
          });
    }

    private void dragcap()
    {      
       // The cap gets drag and collision handling here, while the pack gets s5_drag only when
       // dragBottle runs.
       GameObject.Find("cap"+bottleCheck).AddComponent<s5_drag>();
       GameObject.Find("cap"+bottleCheck).AddComponent<CollisionScript>();
         GameObject.Find("cap"+bottleCheck).transform.DOScale( new Vector3(0.9f,0.9f, 0), 0.7f).SetEase(Ease.OutSine).SetLoops(-1);
    }

    public void dragBottle()
    {      
       GameObject.Find("pack"+bottleCheck).AddComponent<s5_drag>();
       
        // Both the pack's collider and boxCol are switched on together with the drag.
        GameObject.Find("pack"+bottleCheck).GetComponent<BoxCollider>().enabled =true;
       
        GameObject.Find("boxCol").GetComponent<BoxCollider>().enabled =true;

         GameObject.Find("pack"+bottleCheck).transform.DOScale( new Vector3(0.9f,0.9f, 0), 0.7f).SetEase(Ease.OutSine).SetLoops(-1);
    }
       
    public void nextBottle()
    {
        // After the first bottle arrayIndexCount is 1, so Start runs again, raises bottleCheck to
        // 2 and fills pack2 from slot 1; after the third it is 3 and the finish runs.
        if(arrayIndexCount>2){
            print("end");
            GameObject.Find("Lines").GetComponent<Animator>().enabled=false;
            for(int i=0; i<GameObject.Find("gears").transform.childCount; i++){
             GameObject.Find("gears").transform.GetChild(i).transform.DOPause();   
            }
            GameObject.Find("cover").transform.DOLocalMove(new Vector3(2.75f ,-1.14f,0), 1f, false).SetEase(Ease.OutBounce).OnComplete(()=>{
                shownext();
                });
            }else{
                Start();
            }
    }

    private void shownext()
    {
          GameObject.Find("next").transform.DOScale( new Vector3(1, 1, 1), 0.5f).SetEase(Ease.OutElastic).OnComplete(()=>{
                nextbtn();
          });
          // Particles and sound start at once, alongside the button scale-up.
          GameObject.Find("endtask").GetComponent<ParticleSystem>().Play();
          GameObject.Find("endtask").GetComponent<AudioSource>().Play();
    }

    private void nextbtn()
    {
        // The arrow effect is enabled only after the next button has fully scaled in.
        GameObject.Find("next").GetComponent<LeftArrowEffect>().enabled=true;
    }

     /// <summary>
     /// Resets both counters before loading build index 7, so a later pass through this scene
     /// starts again from slot 0 and pack1.
     /// </summary>
     private void next(){
         arrayIndexCount=0;
         bottleCheck=0;
         Application.LoadLevel(7);
        }
    private void Update(){
    // Reapplied every frame to keep landscape-left.
    Screen.orientation = ScreenOrientation.LandscapeLeft;   
    }
}
