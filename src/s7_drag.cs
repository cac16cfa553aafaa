/// <summary>
/// Drag handler for the item of the final scene.
/// </summary>
public class s7_drag : PieceDrag
{
}
