using System;

/// <summary>
/// The player's bag and holdings.
/// </summary>
[Serializable]
public class PlayerData
{
}
