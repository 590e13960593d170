using System;

/// <summary>
/// What the player has equipped.
/// </summary>
[Serializable]
public class EquipData
{
}
