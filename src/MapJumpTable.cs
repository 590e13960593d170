/// <summary>
/// Where a map jump goes: the map, the cell and the direction the player faces.
/// </summary>
public class MapJumpTable
{
    public int mapID;
    public IVec2 pos;
    public BlgCharController.CharDirection dir;
}
