/// <summary>
/// Drag handler for the caps and bottles of the nail-polish bottles scene.
/// </summary>
public class s5_drag : PieceDrag
{
}
