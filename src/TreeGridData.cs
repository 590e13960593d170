/// <summary>
/// A tree standing on a map cell.
/// </summary>
public class TreeGridData
{
}
