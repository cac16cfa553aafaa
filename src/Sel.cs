/*
 * Drives the selection scene. A strip of four pages under "Objs" slides 10 units left or right for
 * each Next or Back press. Entries 2 to 4 unlock from PlayerPrefs flags, and a progress bar fills
 * in Update before its overlay object is hidden. Each slide disables both arrows and starts an
 * iTween move that names nextBtnfalse or BackBtnfalse as its completion callback; that callback
 * re-enables whichever arrows the reached page allows. Choosing an entry stores its number in
 * GameManager and loads scene 2.
 */
using UnityEngine;

public class Sel : MonoBehaviour {

	/// <summary>
	/// Index of the page in view, 0 to 3; negatedPageIndex moves opposite to it so that
	/// negatedPageIndex reaching 0 means the first page.
	/// </summary>
	int pageIndex;
	int negatedPageIndex;
	/// <summary>
	/// It is static so it outlives this component, and the main menu resets it to 0.
	/// </summary>
	public static int selUnlockCount = 0;
	public bool isOk;
	public GameObject Obj;
	void Start ()
	{
		Camera.main.aspect = 1.5f;
		s5_Nailpolish.bottleCheck=0;
		Obj.SetActive (true);
		isOk = true;
		GameManager.Instance.selBtn=0;
		pageIndex=0;
		negatedPageIndex=0;
		// On the first page Back is disabled and drawn at 40% alpha.
		GameObject.Find ("BackBtn").GetComponent <tk2dButton> ().enabled = false;
		GameObject.Find ("BackBtn").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.4f);
		// This shows page 0's sprite; the slide handlers hide a page's sprite during a move and
		// restore it when the move completes.
		GameObject.Find ("Objs").transform.GetChild (0).transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().color=new Color (1, 1, 1, 1);
		if (PlayerPrefs.GetInt ("LEVEL_1_LOCKED") == 0)
		{
			print ("selection1 unlocked");
		}

		// GetInt returns 0 for a missing key, so entries 2 to 4 stay locked until their key holds
		// 1. Unlocking makes the lock sprite transparent and enables the entry's button.
		if (PlayerPrefs.GetInt ("LEVEL_2_LOCKED") == 1)
		{
			print ("selection2 unlocked");
			GameObject.Find ("lock2").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("Blushon").GetComponent <tk2dButton> ().enabled = true;
		}
		
		
		if (PlayerPrefs.GetInt ("LEVEL_3_LOCKED") == 1)
		{
			print ("selection3 unlocked");
			GameObject.Find ("lock3").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("Eyeshadows").GetComponent <tk2dButton> ().enabled = true;
		}


		if(PlayerPrefs.GetInt ("LEVEL_4_LOCKED") == 1)
		{
			print ("selection4 unlocked");
			GameObject.Find ("lock4").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("NailPolish").GetComponent <tk2dButton> ().enabled = true;
		}
	}
	
	
	void NextBtn()
	{
		pageIndex++;
		negatedPageIndex--;
		// Both arrows stay disabled until nextBtnfalse runs at the end of the slide, so a second
		// tap cannot start another move partway through.
		GameObject.Find ("NextBtn").GetComponent <tk2dButton> ().enabled = false;
		GameObject.Find ("BackBtn").GetComponent <tk2dButton> ().enabled = false;
		// The target page's sprite is hidden for the slide, and nextBtnfalse sets it back to full
		// alpha.
		GameObject.Find ("Objs").transform.GetChild (pageIndex).transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().color=new Color (1, 1, 1, 0);
		// For example, on page 2, Next makes pageIndex 3, the last page. Next is then greyed to
		// 40% and stays disabled while Objs moves 10 units left.
		if((pageIndex) == 3)
		{
			Debug.Log("1");
			GameObject.Find ("NextBtn").GetComponent <tk2dButton> ().enabled = false;
			GameObject.Find ("NextBtn").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.4f);
			iTween.MoveTo(GameObject.Find("Objs"),iTween.Hash( "x", GameObject.Find ("Objs").transform.position.x-10,
			                                                  "time", 0.5f,  
			                                                  "easetype", iTween.EaseType.easeOutElastic,
			                                                  "oncomplete", "nextBtnfalse",
			                                                  "oncompletetarget", gameObject));
		}

		else
		{
			GameObject.Find ("BackBtn").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			iTween.MoveTo(GameObject.Find("Objs"),iTween.Hash( "x", GameObject.Find ("Objs").transform.position.x-10,
			                                                  "time", 0.5f,  
			                                                  "easetype", iTween.EaseType.easeOutElastic,
			                                                  "oncomplete", "nextBtnfalse",
			                                                  "oncompletetarget", gameObject));
		}
	}

	void BackBtn()
	{
		pageIndex--;
		negatedPageIndex++;
		GameObject.Find ("NextBtn").GetComponent <tk2dButton> ().enabled = false;
		GameObject.Find ("BackBtn").GetComponent <tk2dButton> ().enabled = false;
		// pageIndex has already been decremented, so this hides the page being moved to.
		GameObject.Find ("Objs").transform.GetChild (pageIndex).transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().color=new Color (1, 1, 1, 0);
		// For example, from page 1, Back makes both indices 0. Back is greyed, and BackBtnfalse
		// later enables only Next.
		if((negatedPageIndex) == 0)
		{
			Debug.Log("1");
			GameObject.Find ("BackBtn").GetComponent <tk2dButton> ().enabled = false;
			GameObject.Find ("BackBtn").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.4f);
			iTween.MoveTo(GameObject.Find("Objs"),iTween.Hash( "x", GameObject.Find ("Objs").transform.position.x+10,
			                                                  "time", 0.5f,  
			                                                  "easetype", iTween.EaseType.easeOutElastic,
			                                                  "oncomplete", "BackBtnfalse",
			                                                  "oncompletetarget", gameObject));
		}
		
		else
		{
			GameObject.Find ("NextBtn").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			iTween.MoveTo(GameObject.Find("Objs"),iTween.Hash( "x", GameObject.Find ("Objs").transform.position.x+10,
			                                                  "time", 0.5f,  
			                                                  "easetype", iTween.EaseType.easeOutElastic,
			                                                  "oncomplete", "BackBtnfalse",
			                                                  "oncompletetarget", gameObject));
		}
	}

	/// <summary>
	/// This is the iTween completion callback for NextBtn. It shows the page's sprite and enables
	/// Back, and also Next unless page 3 was reached.
	/// </summary>
	void nextBtnfalse()
	{
		GameObject.Find ("Objs").transform.GetChild (pageIndex).transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().color=new Color (1, 1, 1, 1);
		if((pageIndex) == 3)
		{
			GameObject.Find ("NextBtn").GetComponent <tk2dButton> ().enabled = false;
			GameObject.Find ("BackBtn").GetComponent <tk2dButton> ().enabled = true;
			GameObject.Find ("Objs").transform.GetChild (pageIndex).transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().color=new Color (1, 1, 1, 1);
		}
		
		else
		{
			GameObject.Find ("NextBtn").GetComponent <tk2dButton> ().enabled = true;
			GameObject.Find ("BackBtn").GetComponent <tk2dButton> ().enabled = true;
		}
	}

	void BackBtnfalse()
	{
		GameObject.Find ("Objs").transform.GetChild (pageIndex).transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().color=new Color (1, 1, 1, 1);
		if((negatedPageIndex) == 0)
		{
			GameObject.Find ("NextBtn").GetComponent <tk2dButton> ().enabled = true;
			GameObject.Find ("BackBtn").GetComponent <tk2dButton> ().enabled = false;
		}
		
		else
		{
			GameObject.Find ("NextBtn").GetComponent <tk2dButton> ().enabled = true;
			GameObject.Find ("BackBtn").GetComponent <tk2dButton> ().enabled = true;
		}
	}
	void tapSel(int num)
	{
		GameManager.Instance.selBtn = num;
		Application.LoadLevel (2);
	}


	void Update()
	{
		if(isOk)
		{
			print ("progress bar working..");
			// The bar's width grows by 0.5 units per second with its height fixed at 0.28. Once
			// the width passes 1.8, Obj is hidden and clearing isOk stops the growth. For example,
			// starting from a width of 0.8 takes about 2 seconds.
			if(GameObject.Find("bar").GetComponent<SpriteRenderer>().size.x <= 1.8f)
			{
				GameObject.Find ("bar").GetComponent<SpriteRenderer>().size = new Vector3(
					GameObject.Find("bar").GetComponent<SpriteRenderer>().size.x + 0.5f * Time.deltaTime, 0.28f);
			}
			else
			{
				print ("in else");
				Obj.SetActive (false);
				isOk = false;
			}
		}

	}
}
