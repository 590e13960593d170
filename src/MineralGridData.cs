/// <summary>
/// A mineral lying on a map cell.
/// </summary>
public class MineralGridData
{
}
