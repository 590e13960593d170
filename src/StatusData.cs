using System;

/// <summary>
/// The player's money and condition.
/// </summary>
[Serializable]
public class StatusData
{
}
