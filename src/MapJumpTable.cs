using UnityEngine;

/// <summary>
/// Where a map jump goes: the map, and the player's position (map position or cell) and facing.
/// </summary>
public class MapJumpTable
{
    public int mapID;
    public Vector2 position;
    public IVec2 pos;
    public BlgCharController.CharDirection dir;
}
