using System;

/// <summary>
/// Everything a save slot holds.
/// </summary>
[Serializable]
public class SaveData
{
}
