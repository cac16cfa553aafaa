using UnityEngine;

/// <summary>
/// Looping scale pulse that marks a piece as draggable; the drag scripts pause and resume it, and
/// placing the piece stops it.
/// </summary>
public class ScaleBtnEffect : MonoBehaviour {

	void Start () {
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 0.9f, "y", 0.9f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));
	}
}
