using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shop scene: CollisionScript adds the two-digit id of each item that lands on the shelf, and the
/// final scene brings in that many items.
/// </summary>
public class s6_Shop : MonoBehaviour {

	public static List<int> itemNmbr = new List<int> ();
}
