/// <summary>
/// Drag handler for the moulds of the fridge scene.
/// </summary>
public class s4_drag : PieceDrag
{
}
