/*
 * Drives a colour-mixing scene in two modes chosen by GameManager.Instance.selBtn: for 1 to 3 it
 * fills three lipstick moulds one after another and then packs the kit, and for 4 it fills three
 * nail-polish bottles. Each round loads sprites named from s1_Lipstick.moldNumber at
 * arrayIndexCount, slides the mould or bottle in, and enables six Button objects; tapBtn(num)
 * records the colour and moldColorFill animates the fill. Stages are chained through DOTween
 * OnComplete callbacks, so each method starts a tween whose completion calls the next, and
 * arrayIndexCount, bottleColor and the named scene objects are the state they share. In lipstick
 * mode a machine arm carries each filled mould to its slot and reFillColor reruns Start for the
 * next index, while in nail-polish mode nailpolishMoldPos brings in the next bottle. After the
 * third item a next control appears, and next loads another scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class s2_MoldColors : MonoBehaviour {
	
	/// <summary>
	/// Number (1 to 6) of the last colour chosen in tapBtn. It is public static, so other classes
	/// can read it without an instance and it keeps its value across scene loads.
	/// </summary>
	public static int btnSelected = 0;
	/// <summary>
	/// Which of the three moulds or bottles is current, from 0 to 2. It indexes
	/// s1_Lipstick.moldNumber when sprite paths are built. It lives on the instance, so it survives
	/// the reruns of Start that reFillColor triggers, and next resets it to 0.
	/// </summary>
	private int arrayIndexCount;
	/// <summary>
	/// Colour picked for the current item, at full alpha. moldColorFill paints the nail-polish fill
	/// with it, and moldPlaced tints the finished lipstick shape with it.
	/// </summary>
	public static Color bottleColor;
	/// <summary>
	/// tapBtn appends every colour picked, and nothing in this class removes entries, so this
	/// static list grows by one per tap across the whole run.
	/// </summary>
	public static List<Color> colorSel = new List<Color> ();
	public GameObject lipstickKit1,lipstickKit2,lipstickKit3,lipstickKit4,actualMold1,actualMold2;
	private int nailPolishCount;
	
	// Use this for initialization
	void Start () {
		
		// Start runs again for each lipstick mould through reFillColor, so this setup and the ad
		// initialisation below repeat on every round, not only on scene entry.
		Camera.main.aspect=1.5f;
		TsAdsManager.InitializeAdmobInterstitial ();
		
		// Modes 1 to 3 differ only in which lipstick kit is switched on; all three show
		// actualMold1 and hide the nail-polish bottle.
		if(GameManager.Instance.selBtn==1)
		{
			lipstickKit1.SetActive(true);
			actualMold1.SetActive(true);
			actualMold2.SetActive(false);
		}
		
		if(GameManager.Instance.selBtn==2)
		{
			lipstickKit2.SetActive(true);
			actualMold1.SetActive(true);
			actualMold2.SetActive(false);
		}
		
		if(GameManager.Instance.selBtn==3)
		{
			lipstickKit3.SetActive(true);
			actualMold1.SetActive(true);
			actualMold2.SetActive(false);
		}

		// The kit-pack button stays inactive through the filling rounds; showKitPack enables it
		// once the third lipstick mould is placed.
		GameObject.Find("Btn").GetComponent<tk2dButton> ().enabled = false;
		
		// Nail-polish mode. Any other selBtn value takes the lipstick branch below, though only 1
		// to 3 switch on a kit.
		if(GameManager.Instance.selBtn==4)
		{
			actualMold1.SetActive(false);
			actualMold2.SetActive(true);
			// The path is built from the current index. For example, with arrayIndexCount 0 and
			// moldNumber[0] equal to 3, this loads "Empty Bottles/mold3", and the name check below
			// matches.
			actualMold2.GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Empty Bottles/mold"+s1_Lipstick.moldNumber[arrayIndexCount]);
			
			if( GameObject.Find("actualMold2").GetComponent<SpriteRenderer>().sprite.name=="mold3")
			{
				// Here only the mold3 bottle gets this child offset; nailpolishMoldPos applies its
				// own offset for mold2 on later bottles.
				GameObject.Find("actualMold2").transform.GetChild(0).localPosition=new Vector3(0.09f,-0.56f);
			}
			
			// All three index branches do the same loads. Each swaps in the uncoloured fill and
			// the colour overlay for the current bottle and makes the bottle's first child fully
			// opaque.
			if(arrayIndexCount==0)
			{
				GameObject.Find("moldMix").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Uncolored Fills/fill"+s1_Lipstick.moldNumber[arrayIndexCount]);
				GameObject.Find("colorMold").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Uncolored Fills/color"+s1_Lipstick.moldNumber[arrayIndexCount]);
				GameObject.Find("actualMold2").transform.GetChild(0).GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
			}
			
			if(arrayIndexCount==1)
			{
				GameObject.Find("moldMix").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Uncolored Fills/fill"+s1_Lipstick.moldNumber[arrayIndexCount]);
				GameObject.Find("colorMold").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Uncolored Fills/color"+s1_Lipstick.moldNumber[arrayIndexCount]);
				GameObject.Find("actualMold2").transform.GetChild(0).GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
			}

			if(arrayIndexCount==2)
			{
				GameObject.Find("moldMix").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Uncolored Fills/fill"+s1_Lipstick.moldNumber[arrayIndexCount]);
				GameObject.Find("colorMold").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Uncolored Fills/color"+s1_Lipstick.moldNumber[arrayIndexCount]);
				GameObject.Find("actualMold2").transform.GetChild(0).GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
			}
			
			// The buttons come on only after the bottle has slid into place at x -4.91, which
			// takes 1.2 s.
			actualMold2.transform.DOLocalMove(new Vector3(-4.91f,-1.9f,0), 1.2f).SetEase(Ease.Linear).OnComplete(() =>{
				showBtns();
			});
			
		}
		
		
		
		else
		{
			// Lipstick mode. The mould, the uncoloured fill and the colour overlay all come from
			// the same moldNumber entry, so they match the current mould.
			actualMold1.GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("s1_Lipstick/Lipstick Mixing/mold"+s1_Lipstick.moldNumber[arrayIndexCount]);
			GameObject.Find("moldMix").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("s1_Lipstick/Lipstick Mixing/fill"+s1_Lipstick.moldNumber[arrayIndexCount]);
			GameObject.Find("colorMold").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("s1_Lipstick/Lipstick Mixing/color"+s1_Lipstick.moldNumber[arrayIndexCount]);
			
			// Indices 0, 1 and 2 target the slot pairs moldShape1/shape1, moldShape2/shape2 and
			// moldShape3/shape3. The moldShape sprite is made opaque here and hidden again in
			// moldPlaced once the shape is tinted.
			if(arrayIndexCount==0)
			{
				GameObject.Find("moldShape1").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("s2_MoldColors/Kits/Lipstick Kit/Moulds/shape"+s1_Lipstick.moldNumber[arrayIndexCount]);
				GameObject.Find("shape1").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("s1_Lipstick/Lipstick Mixing/color"+s1_Lipstick.moldNumber[arrayIndexCount]);
				GameObject.Find("moldShape1").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
			}
			
			if(arrayIndexCount==1)
			{
				GameObject.Find("moldShape2").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("s2_MoldColors/Kits/Lipstick Kit/Moulds/shape"+s1_Lipstick.moldNumber[arrayIndexCount]);
				GameObject.Find("shape2").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("s1_Lipstick/Lipstick Mixing/color"+s1_Lipstick.moldNumber[arrayIndexCount]);
				GameObject.Find("moldShape2").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
			}
			
			if(arrayIndexCount==2)
			{
				GameObject.Find("moldShape3").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("s2_MoldColors/Kits/Lipstick Kit/Moulds/shape"+s1_Lipstick.moldNumber[arrayIndexCount]);
				GameObject.Find("shape3").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("s1_Lipstick/Lipstick Mixing/color"+s1_Lipstick.moldNumber[arrayIndexCount]);
				GameObject.Find("moldShape3").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
			}
			
			// While the mould travels, the Lines animator runs and every child of gears spins. The
			// six colour buttons are disabled so that no tap can start a fill during the move.
			GameObject.Find ("Lines").GetComponent<Animator> ().enabled = true;
			for(int i=1;i<7;i++)
			{
				GameObject.Find("Button"+i).GetComponent<tk2dButton>().enabled=false;
			}
			
			for(int i=0;i<GameObject.Find("gears").transform.childCount;i++)
			{
				// FastBeyond360 with Incremental looping adds -360 degrees every 2 s with no end,
				// so the spin only stops when showBtns kills it.
				GameObject.Find("gears").transform.GetChild(i).transform.DORotate(new Vector3(0,0,-360), 2f,RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1,LoopType.Incremental);
			}
			
			// The colour buttons stay off until the mould reaches its slot. showBtns then turns
			// them on and stops the gears.
			actualMold1.transform.DOLocalMove(new Vector3(-5f,-1.9f,0), 1.2f).SetEase(Ease.Linear).OnComplete(() =>{
				showBtns();
			});
		}
	}

	//show six color btns
	void showBtns()
	{
		// Re-enables the six colour buttons and makes their pointer sprites visible; tapBtn hides
		// the pointers and disables the buttons again.
		for(int i=1;i<7;i++)
		{
			GameObject.Find("Button"+i).GetComponent<tk2dButton>().enabled=true;
			GameObject.Find("pointer_"+i).GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
		}
		
		for(int i=0;i<GameObject.Find("gears").transform.childCount;i++)
		{
			// DOKill ends the infinite rotate loops, as each later start of the gears adds new ones.
			GameObject.Find("gears").transform.GetChild(i).transform.DOKill();
		}
		
		// Stops the Lines animation that Start or nailpolishMoldPos turned on for the approach.
		GameObject.Find ("Lines").GetComponent<Animator> ().enabled = false;
	}
	
	
	//color Btn Logic
	void tapBtn(int num)
	{
		// All six buttons are disabled first, so each item takes only one tap. They come back only
		// through showBtns, after the next mould or bottle arrives.
		for(int i=1;i<7;i++)
		{
			GameObject.Find("Button"+i).GetComponent<tk2dButton>().enabled=false;
			GameObject.Find("pointer_"+i).GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
		}
		
		
		// This is recorded before the range checks. A num outside 1 to 6 still sets btnSelected
		// but leaves the buttons disabled, plays nothing and starts no fill.
		btnSelected = num;
		// The sorting order of the moldPar renderer depends on the mode: 4 for nail polish and 8
		// for lipstick.
		if(GameManager.Instance.selBtn == 4)
		{
			GameObject.Find ("moldPar").GetComponent<Renderer> ().sortingOrder = 4;
		}
		else
		{
			GameObject.Find ("moldPar").GetComponent<Renderer> ().sortingOrder = 8;
		}

		// Each branch uses one RGB triple three times: as the particle start colour, as colorMold
		// at alpha 0 so the lipstick fill can fade in from nothing, and as bottleColor at alpha 1.
		// For num 1 the triple is (1, 0.7, 0.4).
		if (num == 1) {
			GameObject.Find ("moldPar").GetComponent<ParticleSystem> ().startColor = new Color (1f, 0.7f, 0.4f, 1f);
			GameObject.Find ("colorMold").GetComponent<SpriteRenderer> ().color = new Color (1f, 0.7f, 0.4f, 0f);
			bottleColor = new Color (1f, 0.7f, 0.4f, 1f);
			// A colour is appended on every tap, including repeated choices of the same colour.
			colorSel.Add (bottleColor);
			GameObject.Find ("moldPar").GetComponent<ParticleSystem> ().Play ();
			
			StartCoroutine (moldColorFill ());
		}
		if (num == 2) {
			GameObject.Find ("moldPar").GetComponent<ParticleSystem> ().startColor = new Color (1f, 0.3f, 0.7f, 1f);
			GameObject.Find ("colorMold").GetComponent<SpriteRenderer> ().color = new Color (1f, 0.3f, 0.7f,0f);
			bottleColor = new Color (1f, 0.3f, 0.7f, 1f);
			colorSel.Add (bottleColor);
			
			GameObject.Find ("moldPar").GetComponent<ParticleSystem> ().Play ();
			
			StartCoroutine (moldColorFill ());
		}
		if (num == 3) {
			GameObject.Find ("moldPar").GetComponent<ParticleSystem> ().startColor = new Color (1f, 0.2f, 0.9f, 1f);
			GameObject.Find ("colorMold").GetComponent<SpriteRenderer> ().color = new Color (1f, 0.2f, 0.9f,0f);
			bottleColor= new Color (1f, 0.2f, 0.9f, 1f);
			colorSel.Add (bottleColor);
			
			GameObject.Find ("moldPar").GetComponent<ParticleSystem> ().Play ();
			
			StartCoroutine (moldColorFill ());
		}
		if (num == 4) {
			GameObject.Find ("moldPar").GetComponent<ParticleSystem> ().startColor = new Color (1f, 0.1f, 0.1f, 1f);
			GameObject.Find ("colorMold").GetComponent<SpriteRenderer> ().color = new Color (1f, 0.1f, 0.1f,0f);
			bottleColor = new Color (1f, 0.1f, 0.1f, 1f);
			colorSel.Add (bottleColor);
			
			GameObject.Find ("moldPar").GetComponent<ParticleSystem> ().Play ();
			
			StartCoroutine (moldColorFill ());
		}
		if (num == 5) {
			GameObject.Find ("moldPar").GetComponent<ParticleSystem> ().startColor = new Color (0.2f,0.3f, 0.9f, 1f);
			GameObject.Find ("colorMold").GetComponent<SpriteRenderer> ().color = new Color (0.2f,0.3f, 0.9f,0f);
			bottleColor= new Color (0.2f,0.3f, 0.9f, 1f);
			colorSel.Add (bottleColor);
			
			GameObject.Find ("moldPar").GetComponent<ParticleSystem> ().Play ();
			
			StartCoroutine (moldColorFill ());
		}
		if (num == 6) {
			GameObject.Find ("moldPar").GetComponent<ParticleSystem> ().startColor = new Color (0.9f,0.9f, 0.3f, 1f);
			GameObject.Find ("colorMold").GetComponent<SpriteRenderer> ().color = new Color (0.9f,0.9f, 0.3f,0f);
			bottleColor= new Color (0.9f,0.9f, 0.3f, 1f);
			colorSel.Add (bottleColor);
			
			GameObject.Find ("moldPar").GetComponent<ParticleSystem> ().Play ();
			
			StartCoroutine (moldColorFill ());
		}	
	}
	
	//color bottle filling logic
	IEnumerator moldColorFill()
	{
		// Lets the particles play for half a second before the fill starts.
		yield return new WaitForSeconds(0.5f);

		// Nail polish fills by growing colorMold's drawn height, and lipstick fills by fading
		// colorMold in. Both fade moldMix out by 0.03 alpha per 0.1 s step.
		if(GameManager.Instance.selBtn == 4)
		{
			// The bottle shape is told apart by the fill sprite's name. The fill3 bottle uses
			// width 0.89 and height limit 0.94; the others use width 0.72 and limit 0.8.
			if(GameObject.Find("moldMix").GetComponent<SpriteRenderer>().sprite.name=="fill3")
			{
				GameObject.Find("colorMold").transform.localPosition=new Vector3(-0.014f,-0.566f);
				
				GameObject.Find("colorMold").GetComponent<SpriteRenderer>().color=bottleColor;
				
				// The height grows by 0.03 every 0.1 s. Starting from 0, it passes 0.94 after 32
				// steps (0.96), about 3.2 s, and moldMix alpha drops from 1 to about 0.04 in the
				// same time.
				while(GameObject.Find("colorMold").GetComponent<SpriteRenderer>().size.y<=0.94f)
				{
					GameObject.Find("colorMold").GetComponent<SpriteRenderer>().size=new Vector3(0.89f,GameObject.Find("colorMold").GetComponent<SpriteRenderer>().size.y+0.03f);
					GameObject.Find("moldMix").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,GameObject.Find("moldMix").GetComponent<SpriteRenderer>().color.a-0.03f);
					yield return new WaitForSeconds(0.1f);
					
				}
				
				print ("end of nail polish filling");
				GameObject.Find ("moldPar").GetComponent<ParticleSystem> ().Stop ();
				SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[ UnityEngine.Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);
				SoundManager.instance.PlayEffect(SoundManager.instance.otherSound);
				GameObject.Find("task").GetComponent<ParticleSystem>().Play();
				
				// Half a second after the fill ends, the bottle slides to x 0.88, and
				// nailpolishMoldPos then advances the index.
				actualMold2.transform.DOLocalMove(new Vector3(0.88f,-1.9f,0), 1.2f).SetEase(Ease.Linear).SetDelay(0.5f).OnComplete(() =>{
					nailpolishMoldPos();
					
				});
			}
			
			else
			{
				GameObject.Find("colorMold").transform.localPosition=new Vector3(0.01f,-0.54f);
				
				GameObject.Find("colorMold").GetComponent<SpriteRenderer>().color=bottleColor;
				
				// Same growth with the lower limit: starting from 0, the height reaches 0.81 after
				// 27 steps, about 2.7 s.
				while(GameObject.Find("colorMold").GetComponent<SpriteRenderer>().size.y<=0.8f)
				{
					GameObject.Find("colorMold").GetComponent<SpriteRenderer>().size=new Vector3(0.72f,GameObject.Find("colorMold").GetComponent<SpriteRenderer>().size.y+0.03f);
					GameObject.Find("moldMix").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,GameObject.Find("moldMix").GetComponent<SpriteRenderer>().color.a-0.03f);
					yield return new WaitForSeconds(0.1f);
					
				}
				
				print ("end of nail other filling");
				GameObject.Find ("moldPar").GetComponent<ParticleSystem> ().Stop ();
				SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[ UnityEngine.Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);
				SoundManager.instance.PlayEffect(SoundManager.instance.otherSound);
				GameObject.Find("task").GetComponent<ParticleSystem>().Play();
				
				actualMold2.transform.DOLocalMove(new Vector3(0.88f,-1.9f,0), 1.2f).SetEase(Ease.Linear).SetDelay(0.5f).OnComplete(() =>{
					nailpolishMoldPos();
					
				});
			}
		}
		
		
		else
		{
			// colorMold starts at alpha 0, set in tapBtn, and gains 0.03 per step. After 34 steps
			// it reaches 1.02, which ends the loop after about 3.4 s; moldMix fades by the same
			// amount.
			while (GameObject.Find ("colorMold").GetComponent<SpriteRenderer> ().color.a < 1f) {
				GameObject.Find ("colorMold").GetComponent<SpriteRenderer> ().color = new Color (GameObject.Find ("colorMold").GetComponent<SpriteRenderer> ().color.r, GameObject.Find ("colorMold").GetComponent<SpriteRenderer> ().color.g, GameObject.Find ("colorMold").GetComponent<SpriteRenderer> ().color.b, GameObject.Find ("colorMold").GetComponent<SpriteRenderer> ().color.a + 0.03f);
				
				GameObject.Find("moldMix").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,GameObject.Find("moldMix").GetComponent<SpriteRenderer>().color.a-0.03f);
				yield return new WaitForSeconds (0.1f);
			}
			
			GameObject.Find ("moldPar").GetComponent<ParticleSystem> ().Stop ();
			print ("final mixture ready");
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[ UnityEngine.Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);
			SoundManager.instance.PlayEffect(SoundManager.instance.otherSound);
			GameObject.Find("task").GetComponent<ParticleSystem>().Play();
			// Lines runs again while the mould moves to x 0.88; moldRePos turns it off when that
			// move ends.
			GameObject.Find ("Lines").GetComponent<Animator> ().enabled = true;
			
			// The mould is found by name here rather than through the actualMold1 field. On
			// arrival, moldRePos starts the machine sequence.
			GameObject.Find("actualMold1").transform.DOLocalMove(new Vector3(0.88f,-1.9f,0), 1.2f).SetEase(Ease.Linear).SetDelay(0.5f).OnComplete(() =>{
				moldRePos();
			});
		}
	}
	
	
	void nailpolishMoldPos()
	{
		// The index advances as soon as a bottle is filled; the lipstick path instead advances at
		// the end of moldPlaced.
		arrayIndexCount++;
		print(arrayIndexCount);
		
		// After the third bottle the index is 3. The next control is placed and scaled in, and
		// nextbtn enables its LeftArrowEffect when the scale-in ends.
		if(arrayIndexCount>2)
		{
			print ("nail polish bottle filling done");
			GameObject.Find ("next").transform.localPosition=new Vector3(-0.98f,-1.94f);
			GameObject.Find ("next").transform.DOScale (new Vector3 (1f, 1f, 1f), 0.5f).SetEase (Ease.OutElastic).SetDelay (0.2f).OnComplete (() => {
				
				nextbtn();
			});
			
			GameObject.Find ("endtask").GetComponent<ParticleSystem> ().Play();
			GameObject.Find ("endtask").GetComponent<AudioSource>().Play ();
		}
		else{
			
			// colorMold's height is reset to 0 so the next fill grows from empty. The width is
			// chosen from the current fill sprite, which still belongs to the bottle just filled.
			if(GameObject.Find("moldMix").GetComponent<SpriteRenderer>().sprite.name=="fill3")
			{
				GameObject.Find("colorMold").GetComponent<SpriteRenderer>().size=new Vector3(0.89f,0);
			}
			
			else
			{
				GameObject.Find("colorMold").GetComponent<SpriteRenderer>().size=new Vector3(0.72f,0);
			}
			
			// Same approach visuals as in Start: Lines on, buttons off, and gears spinning until
			// showBtns.
			GameObject.Find ("Lines").GetComponent<Animator> ().enabled = true;
			for(int i=1;i<7;i++)
			{
				GameObject.Find("Button"+i).GetComponent<tk2dButton>().enabled=false;
			}
			
			for(int i=0;i<GameObject.Find("gears").transform.childCount;i++)
			{
				GameObject.Find("gears").transform.GetChild(i).transform.DORotate(new Vector3(0,0,-360), 2f,RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1,LoopType.Incremental);
			}
			
			
			// Both index branches load the new bottle's sprites and apply the child offset for
			// mold2, but only index 1 also sets moldMix to alpha 0 here.
			if(arrayIndexCount==1)
			{
				actualMold2.GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Empty Bottles/mold"+s1_Lipstick.moldNumber[arrayIndexCount]);
				GameObject.Find("moldMix").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Uncolored Fills/fill"+s1_Lipstick.moldNumber[arrayIndexCount]);
				GameObject.Find("colorMold").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Uncolored Fills/color"+s1_Lipstick.moldNumber[arrayIndexCount]);
				GameObject.Find("moldMix").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
				if(GameObject.Find("actualMold2").GetComponent<SpriteRenderer>().sprite.name=="mold2")
				{
					GameObject.Find("actualMold2").transform.GetChild(0).localPosition=new Vector3(0f,-0.56f);
				}
				GameObject.Find("actualMold2").transform.GetChild(0).GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
			}
			
			if(arrayIndexCount==2)
			{
				actualMold2.GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Empty Bottles/mold"+s1_Lipstick.moldNumber[arrayIndexCount]);
				GameObject.Find("moldMix").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Uncolored Fills/fill"+s1_Lipstick.moldNumber[arrayIndexCount]);
				GameObject.Find("colorMold").GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("s1_Lipstick/Nail Polish Mixing/Uncolored Fills/color"+s1_Lipstick.moldNumber[arrayIndexCount]);
				if( GameObject.Find("actualMold2").GetComponent<SpriteRenderer>().sprite.name=="mold2")
				{
					GameObject.Find("actualMold2").transform.GetChild(0).localPosition=new Vector3(0f,-0.56f);
				}
				GameObject.Find("actualMold2").transform.GetChild(0).GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
			}
			
			
			// The bottle jumps off to the left at x -13 and then slides in to the filling spot,
			// 1.5 s in all with the 0.3 s delay.
			actualMold2.transform.localPosition=new Vector3(-13f,-1.59f,1);
			actualMold2.transform.DOLocalMove(new Vector3(-4.91f,-1.9f,0), 1.2f).SetEase(Ease.Linear).SetDelay(0.3f).OnComplete(() =>{
				nailPolishEnters();
			});
		}
	}
	
	
	void nailPolishEnters()
	{
		// When a later bottle arrives, the buttons come back and a cheer plays.
		showBtns ();
		SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps[ UnityEngine.Random.Range (0,SoundManager.instance.arrayOfCheerUps.Length) ] );
		GameObject.Find("task").GetComponent<ParticleSystem> ().Play();
		
	}
	
	
	void nextbtn()
	{
		// This only enables LeftArrowEffect; the scene is loaded in next.
		GameObject.Find ("next").GetComponent<LeftArrowEffect> ().enabled = true;
	}
	
	//next scene loading
	void next()
	{
		// The index is reset, then build index 6 is loaded for nail polish or 5 for lipstick.
		// Nothing in this class calls next.
		arrayIndexCount = 0;
		
		if (GameManager.Instance.selBtn == 4) {
			Application.LoadLevel(6);
		} else {
			Application.LoadLevel(5);
		}
	}
	
	
	void moldRePos()
	{
		// Lines stops once the filled mould reaches x 0.88. The camera then pans right to x 4.8
		// over 2 s before the machine moves.
		GameObject.Find ("Lines").GetComponent<Animator> ().enabled = false;
		GameObject.Find("Main Camera").transform.DOLocalMove(new Vector3(4.8f,0f,-10f),2f).SetEase(Ease.Linear).OnComplete(() =>{
			moveMachine1();
		});
	}
	
	
	void moveMachine1()
	{
		
		// The robot loop keeps playing through the arm sequence until placeMold stops it.
		SoundManager.instance.PlayLoop (SoundManager.instance.robotSound);
		
		// Each round starts by moving Top to x 0.75; positionTop later shifts it according to the
		// index.
		GameObject.Find("Top").transform.DOLocalMove(new Vector3(0.75f,2.3f,0), 1f).SetEase(Ease.Linear).OnComplete (() => {
			moveMachine1Parts();
		});
	}
	
	void moveMachine1Parts()
	{
		// LocalAxisAdd rotates relative to the current angle. These relative turns rely on
		// moldPlaced snapping machine1, LeverMach and Placer back to zero after each round.
		GameObject.Find("machine1").transform.DORotate(new Vector3(0,0,-40.44f), 0.7f, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).OnComplete (() => {
			machine1part1();
		});
		
	}
	
	void machine1part1()
	{
		GameObject.Find("LeverMach").transform.DORotate(new Vector3(0,0,12.79f), 0.7f, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).OnComplete (() => {
			machine1part2();
		});
		
	}
	
	void machine1part2()
	{
		GameObject.Find("Placer").transform.DORotate(new Vector3(0,0,25.2f), 0.7f, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).OnComplete (() => {
			pickMold();
			
		});
		
	}
	
	void pickMold()
	{
		// Reparenting makes the coloured fill follow Placer through the arm moves that come next;
		// moldPlaced hands it back to actualMold1.
		GameObject.Find ("colorMold").transform.parent=GameObject.Find("Placer").transform;
		
		machineArm();
	}
	
	
	void machineArm()
	{
		// The return moves use DOLocalRotate to absolute angles, not relative turns: machine1 to
		// 0, then LeverMach to 79.3, then Placer to -79.3.
		GameObject.Find("machine1").transform.DOLocalRotate(new Vector3(0,0,0), 0.7f, RotateMode.Fast).SetEase(Ease.Linear).OnComplete (() => {
			LeverPos();
		});
	}
	
	
	void LeverPos()
	{
		print("e");
		GameObject.Find("LeverMach").transform.DOLocalRotate(new Vector3(0,0,79.3f), 0.7f, RotateMode.Fast).SetEase(Ease.Linear).OnComplete (() => {
			PlacerPos();
			
		});
	}
	
	
	void PlacerPos()
	{
		print("f");
		GameObject.Find("Placer").transform.DOLocalRotate(new Vector3(0,0,-79.3f), 0.7f, RotateMode.Fast).SetEase(Ease.Linear).OnComplete (() => {
			positionTop ();
		});
	}

	void positionTop()
	{
		// Top's x position picks the slot. Index 0 places at 0.75, where moveMachine1 left it;
		// index 1 first moves to 1.7 and index 2 to 2.46, each move taking 1 s.
		if(arrayIndexCount==0)
		{
			placeMold();
			print("a");
		}
		if(arrayIndexCount==1)
		{
			GameObject.Find ("Top").transform.DOLocalMove (new Vector3 (1.7f, 2.3f, 0), 1f).SetEase(Ease.Linear).OnComplete (() => {
				placeMold ();
			});
			print("b");
		}
		
		if(arrayIndexCount==2)
		{
			GameObject.Find("Top").transform.DOLocalMove(new Vector3(2.46f,2.3f,0), 1f).SetEase(Ease.Linear).OnComplete (() => {
				placeMold();
			});
			print("c");
		}
	}
	
	void placeMold()
	{
		// This ends the robot loop sound that moveMachine1 started.
		SoundManager.instance.StopLoop ();
		
		// Placer moves to local (-0.86, 0.03) over 0.7 s, and moldPlaced runs on arrival.
		GameObject.Find("Placer").transform.DOLocalMove(new Vector3(-0.86f,0.03f,0), 0.7f).SetEase(Ease.Linear).OnComplete (() => {
			moldPlaced ();
			
		});
		
	}
	
	
	void moldPlaced()
	{
		// Index 2, the third mould, finishes the rounds. Top returns to 0.74 and showKitPack
		// follows, in place of the camera pan and rerun of Start used for indices 0 and 1.
		if(arrayIndexCount>1)
		{
			print ("scene completed");
			GameObject.Find ("Top").transform.DOLocalMove (new Vector3 (0.74f, 2.3f, 0), 0.7f).SetEase (Ease.Linear).OnComplete (() => {
				showKitPack ();
			});
			if(arrayIndexCount==2)
			{
				GameObject.Find("shape3").GetComponent<SpriteRenderer>().color=bottleColor;
				GameObject.Find("moldShape3").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
				GameObject.Find("colorMold").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
			}
			// As in the other branch, colorMold is returned to actualMold1 and the arm parts snap
			// back to zero within 0.1 s.
			GameObject.Find ("colorMold").transform.parent=GameObject.Find("actualMold1").transform;
			GameObject.Find ("actualMold1").transform.localPosition = new Vector3 (-11.23f, -1.9f);
			GameObject.Find("colorMold").transform.localPosition=new Vector3(0f,0.06f);
			
			GameObject.Find("machine1").transform.DOLocalRotate(new Vector3(0,0,0), 0.1f, RotateMode.Fast);
			GameObject.Find("LeverMach").transform.DOLocalRotate(new Vector3(0,0,0), 0.1f, RotateMode.Fast);
			GameObject.Find("Placer").transform.DOLocalRotate(new Vector3(0,0,0), 0.1f, RotateMode.Fast);
			GameObject.Find ("Lines").GetComponent<Animator> ().enabled = false;
			for(int i=0;i<GameObject.Find("gears").transform.childCount;i++)
			{
				GameObject.Find("gears2").transform.GetChild(i).transform.DOPause();
			}
		}
		else
		{
			print("mold pos");
			SoundManager.instance.PlayEffect (SoundManager.instance.arrayOfCheerUps[ UnityEngine.Random.Range (0,SoundManager.instance.arrayOfCheerUps.Length) ] );
			// Random.Range with int arguments excludes the upper bound, so one of hit1, hit2 or
			// hit3 plays.
			GameObject.Find("hit"+ UnityEngine.Random.Range(1,4)).GetComponent<ParticleSystem>().Play();
			// colorMold is hidden and moldMix is made opaque again, so the next round starts from
			// a full uncoloured fill that moldColorFill fades out.
			GameObject.Find("colorMold").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
			GameObject.Find("moldMix").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
			
			if(arrayIndexCount==0)
			{
				// The slot for this index takes the chosen colour, and its moldShape sprite is
				// hidden.
				GameObject.Find("shape1").GetComponent<SpriteRenderer>().color=bottleColor;
				GameObject.Find("moldShape1").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
			}
			
			if(arrayIndexCount==1)
			{
				GameObject.Find("shape2").GetComponent<SpriteRenderer>().color=bottleColor;
				GameObject.Find("moldShape2").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
			}
			
			if(arrayIndexCount==2)
			{
				GameObject.Find("shape3").GetComponent<SpriteRenderer>().color=bottleColor;
				GameObject.Find("moldShape3").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
			}
			
			// actualMold1 is parked at x -11.23, left of the -5 spot that Start slides it to, and
			// colorMold sits at (0, 0.06) inside it.
			GameObject.Find ("colorMold").transform.parent=GameObject.Find("actualMold1").transform;
			GameObject.Find ("actualMold1").transform.localPosition = new Vector3 (-11.23f, -1.9f);
			GameObject.Find("colorMold").transform.localPosition=new Vector3(0f,0.06f);
			
			GameObject.Find("machine1").transform.DOLocalRotate(new Vector3(0,0,0), 0.1f, RotateMode.Fast);
			GameObject.Find("LeverMach").transform.DOLocalRotate(new Vector3(0,0,0), 0.1f, RotateMode.Fast);
			GameObject.Find("Placer").transform.DOLocalRotate(new Vector3(0,0,0), 0.1f, RotateMode.Fast);
			
			// The camera pans back to x -4.8 after a 0.2 s delay, and only then does reFillColor
			// rerun Start for the next mould.
			GameObject.Find("Main Camera").transform.DOLocalMove(new Vector3(-4.8f,0f,-10f),2f).SetEase(Ease.Linear).SetDelay(0.2f).OnComplete(() =>{
				reFillColor();
			});
			
		}
		
		// This runs at once, long before the camera tween above completes, so Start already sees
		// the next index. After the third mould the index becomes 3.
		arrayIndexCount++;
	}
	
	void reFillColor()
	{
		// Rerunning Start sets up the next mould from the incremented arrayIndexCount and also
		// repeats its scene setup.
		Start ();
	}
	
	void showKitPack()
	{
		// Reached only in lipstick mode, after the third mould. Showing the pointer and enabling
		// Btn make the kit-pack tap handled by tapPackBtn available.
		GameObject.Find("pointer").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
		GameObject.Find("Btn").GetComponent<tk2dButton>().enabled=true;
	}
	
	void tapPackBtn()
	{
		GameObject.Find("pointer").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
		GameObject.Find("Btn").GetComponent<tk2dButton>().enabled=false;
		// The Btn sprite is unflipped here and flipped again in shownext.
		GameObject.Find ("Btn").GetComponent<SpriteRenderer> ().flipY = false;
		
		GameObject.Find ("Lines").GetComponent<Animator> ().enabled = true;
		SoundManager.instance.PlayEffect (SoundManager.instance.beltSound);
		
		// The gears spin again while the kit moves; shownext pauses them.
		for(int i=0;i<GameObject.Find("gears").transform.childCount;i++)
		{
			GameObject.Find("gears").transform.GetChild(i).transform.DORotate(new Vector3(0,0,-360), 2f,RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1,LoopType.Incremental);
		}
		
		
		// The kit for the current mode slides to (6.37, -1.97, -10) over 2 s after a 0.2 s delay,
		// and kitOut then moves the matching kitPack.
		if(GameManager.Instance.selBtn==1)
		{
			GameObject.Find("lipstickKit1").transform.DOLocalMove(new Vector3(6.37f,-1.97f,-10), 2f).SetDelay(0.2f).SetEase(Ease.Linear).OnComplete (() => {
				kitOut();
			});
		}
		
		if(GameManager.Instance.selBtn==2)
		{
			GameObject.Find("lipstickKit2").transform.DOLocalMove(new Vector3(6.37f,-1.97f,-10), 2f).SetDelay(0.2f).SetEase(Ease.Linear).OnComplete (() => {
				kitOut();
			});
		}
		
		if(GameManager.Instance.selBtn==3)
		{
			GameObject.Find("lipstickKit3").transform.DOLocalMove(new Vector3(6.37f,-1.97f,-10), 2f).SetDelay(0.2f).SetEase(Ease.Linear).OnComplete (() => {
				kitOut();
			});
		}
	}
	
	void kitOut()
	{
		
		// The matching kitPack slides to x 11.5 over 2 s, and shownext then brings up the next
		// control.
		if(GameManager.Instance.selBtn==1)
		{
			GameObject.Find("kitPack1").transform.DOLocalMove(new Vector3(11.5f,-1.97f,0), 2f).SetEase(Ease.Linear).OnComplete (() => {
				shownext();
			});
		}
		
		if(GameManager.Instance.selBtn==2)
		{
			GameObject.Find("kitPack2").transform.DOLocalMove(new Vector3(11.5f,-1.97f,0), 2f).SetEase(Ease.Linear).OnComplete (() => {
				shownext();
			});
		}
		
		if(GameManager.Instance.selBtn==3)
		{
			GameObject.Find("kitPack3").transform.DOLocalMove(new Vector3(11.5f,-1.97f,0), 2f).SetEase(Ease.Linear).OnComplete (() => {
				shownext();
			});
		}
	}
	
	void shownext()
	{
		SoundManager.instance.StopLoop ();
		
		GameObject.Find ("Lines").GetComponent<Animator> ().enabled = false;
		
		for(int i=0;i<GameObject.Find("gears").transform.childCount;i++)
		{
			// DOPause leaves the incremental rotations paused rather than killed.
			GameObject.Find("gears").transform.GetChild(i).transform.DOPause();
		}
		
		GameObject.Find ("Btn").GetComponent<SpriteRenderer> ().flipY = true;
		
		// The next control scales in with an elastic ease, and nextbtn then enables its arrow
		// effect; the endtask particles and sound play at once.
		GameObject.Find ("next").transform.DOScale (new Vector3 (1f, 1f, 1f), 0.5f).SetEase (Ease.OutElastic).OnComplete (() => {

			nextbtn();
		});
		
		GameObject.Find ("endtask").GetComponent<ParticleSystem> ().Play();
		GameObject.Find ("endtask").GetComponent<AudioSource> ().Play ();
	}

	
	// Update is called once per frame
	void Update () {
		// Sets landscape-left orientation on every frame.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
}
