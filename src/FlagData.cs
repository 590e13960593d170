using System;

/// <summary>
/// The game's flags.
/// </summary>
[Serializable]
public class FlagData
{
}
