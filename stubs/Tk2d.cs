// Stand-in for the 2D Toolkit plug-in: tk2dButton, which the scene gives a target object, the name
// of the message that a tap sends (TouchUp) and an int value for tap methods that take one
// (the engine's Tap sends it), and tk2dTextMesh with its sorting order.
using UnityEngine;

public class tk2dButton : Behaviour
{
	public GameObject targetObject;
	public string TouchUp;
	public int value;
}

public class tk2dTextMesh : Component
{
	public int SortingOrder { get; set; }
}
