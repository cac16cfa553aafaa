using UnityEngine;

/// <summary>
/// Looping scale pulse that marks a piece as draggable; the drag scripts pause and resume it, and
/// placing the piece stops it. Each pulse starts from full size, where every piece that gets it
/// rests, as a piece sent again may still hold the scale at which its last pulse was stopped.
/// </summary>
public class ScaleBtnEffect : MonoBehaviour {

	void Start () {
		transform.localScale = new Vector3 (1f, 1f, 1f);
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 0.9f, "y", 0.9f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));
	}
}
