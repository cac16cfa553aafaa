using UnityEngine;
using DG.Tweening;

/// <summary>
/// Final scene: the item dropped on the zone goes in, and nextItem brings it back for each further
/// item that the shop collected; after the last the end effect plays.
/// </summary>
public class s7_Final : MonoBehaviour {

	int itemsIn;
	Vector3 startPos;
	Vector3 startScale;
	Vector3 startRotation;

	void Start ()
	{
		startPos = GameObject.Find ("item").transform.position;
		startScale = GameObject.Find ("item").transform.localScale;
		startRotation = GameObject.Find ("item").transform.eulerAngles;
	}

	/// <summary>
	/// Called by CollisionScript once the item has jumped into place.
	/// </summary>
	public void nextItem ()
	{
		itemsIn++;
		if (itemsIn < s6_Shop.itemNmbr.Count)
		{
			GameObject item = GameObject.Find ("item");
			// The shrink and spin are still running, so they are stopped before the reset.
			item.transform.DOKill ();
			item.transform.localScale = startScale;
			item.transform.eulerAngles = startRotation;
			item.transform.position = startPos;
			item.AddComponent<s7_drag> ();
			GameObject.Find ("pointer_3").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
		}
		else
		{
			GameObject.Find ("endtask").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("endtask").GetComponent<AudioSource> ().Play ();
		}
	}
}
