/// <summary>
/// A mountain crop growing on a map cell.
/// </summary>
public class MountainCropGridData
{
}
