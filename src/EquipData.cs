using System;

/// <summary>
/// What the player has equipped: the selected item and the item of each use (item info ids).
/// </summary>
[Serializable]
public class EquipData
{
    public int m_Select;
    public int m_seed;
    public int m_feed;
    public int m_compost;
    public int m_present;
}
