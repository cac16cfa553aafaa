using UnityEngine;

/// <summary>
/// Bobs the "next" arrow sideways; it starts once the scene enables it.
/// </summary>
public class LeftArrowEffect : MonoBehaviour {

	void Start () {
		iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (gameObject.transform.position.x - 0.2f, gameObject.transform.position.y, 0f), "easeType", iTween.EaseType.easeOutSine, "time", 0.5f, "loopType", iTween.LoopType.pingPong));
	}
}
