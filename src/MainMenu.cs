/*
 * Runs the main menu scene. Start resets session state kept in GameManager and in static fields of
 * other scene classes, and keeps the background music going. On the first visit it hands off to
 * the logo intro; on later visits it shows the menu at once. The menu then animates as a chain of
 * DOTween completion callbacks: the logo drops in, the items jump into place, and the last jump
 * brings in the Play and Rate buttons.
 */
using UnityEngine;
using DG.Tweening;
public class MainMenu : MonoBehaviour {
	void Start ()
	{
		Camera.main.aspect = 1.5f;
		GameManager.Instance.kitPack =0;
		GameManager.Instance.selBtn =0;
		GameManager.Instance.moldInFridge =0;

		GameManager.Instance.spoonRect1=false;
		GameManager.Instance.spoonRect2=false;
		Sel.selUnlockCount = 0;
		s1_Lipstick.moldNumber.Clear ();
		s6_Shop.itemNmbr.Clear ();
		GameManager.Instance.selUnlockCount   = 0;
		s5_Nailpolish.bottleCheck = 0;
		// Music is started only when it is not already playing, so returning to the menu does not
		// restart it.
		if(!GameObject.Find("BgSound").GetComponent<AudioSource>().isPlaying)
		{
			GameObject.Find("BgSound").GetComponent<AudioSource>().Play();
		}
		// b_IsFirstTime becomes true on the first run, so the logo intro plays once.
		if(!GameManager.Instance.b_IsFirstTime)
		{
			GameManager.Instance.b_IsFirstTime=true;
			GameObject.Find ("LogoObject").GetComponent<Logo>().StartLogo();
		}
		else
		{
			GameObject.Find("MainMenu").transform.position = new Vector2(0,0);
			StartMenuObjects();
		}
	}

	public void StartMenuObjects()
	{
		GameObject.Find("logo").transform.DOLocalMove(new Vector3(-2.65f, 0.88f, 1), 1f).SetEase(Ease.OutBounce).OnComplete(() =>{ itemsEffect ();});
		
	}

	void itemsEffect()
	{
		GameObject.Find("shine").GetComponent<ParticleSystem>().Play();
		// SetLoops(-1) repeats forever, and with no loop type given each cycle restarts from the
		// start value.
		GameObject.Find("logo").transform.DOScale(new Vector3(1.1f, 1.1f, 1), 1f).SetDelay(0.1f).SetEase(Ease.Linear).SetLoops(-1);
		GameObject.Find("arm1").transform.DORotate(new Vector3(0, 0, 5), 0.5f).SetEase(Ease.Linear).SetLoops(-1);
		GameObject.Find("arm2").transform.DORotate(new Vector3(0, 0, -5), 0.5f).SetEase(Ease.Linear).SetLoops(-1);
		GameObject.Find("item1").transform.DOLocalJump(new Vector3(-0.5f, -2.35f, 1), 1f, 2,1f).SetDelay(0.1f).SetEase(Ease.Linear);
		GameObject.Find("item2").transform.DOLocalJump(new Vector3(-2.2f, -2.35f, 1), 1f, 2,1f).SetDelay(0.3f).SetEase(Ease.Linear);
		// The 0.1, 0.3 and 0.5 second delays stagger the three jumps, and only the last jump's
		// completion starts Btns.
		GameObject.Find("item3").transform.DOLocalJump(new Vector3(-3.9f, -2.35f, 1), 1f, 2,1f).SetDelay(0.5f).SetEase(Ease.Linear).OnComplete(()=>{Btns();});
		
	}
	
	
	void Btns ()
	{
		GameObject.Find("Play").transform.DOScale(new Vector3(1.1f, 1.1f, 1), 1f).SetDelay(0.1f).SetEase(Ease.OutSine);
		GameObject.Find("Rate").transform.DOScale(new Vector3(1.1f, 1.1f, 1), 1f).SetDelay(0.3f).SetEase(Ease.OutSine).OnComplete(()=>{BtnsEffect();});
		
	}
	
	void BtnsEffect ()
	{
		GameObject.Find("Play").transform.DOScale(new Vector3(0.9f, 0.9f, 1), 0.5f).SetDelay(0.1f).SetEase(Ease.Linear).SetLoops(-1);
		
	}
	
	void Play()
	{
		Application.LoadLevel(1);
	}

	void Rate()
	{
		TsAdsManager.RateUs();
	}

	void Update()
	{
		// This is reapplied every frame to hold the screen in landscape-left.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
}
