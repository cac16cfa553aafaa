/// <summary>
/// Drag handler for the packs of the packing scene.
/// </summary>
public class s3_drag : PieceDrag
{
}
