using System;

/// <summary>
/// What the player has equipped.
/// </summary>
[Serializable]
public class EquipData
{
    /// <summary>
    /// The equipment slot selected.
    /// </summary>
    public int m_Select;
}
