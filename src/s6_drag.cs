/// <summary>
/// Drag handler for the items of the shop scene.
/// </summary>
public class s6_drag : PieceDrag
{
}
