using UnityEngine;

/// <summary>
/// Where a character spends the day: its map and start position.
/// </summary>
public class CharScheduleDay
{
    public int mapID;
    public Vector2 startPos;
}
