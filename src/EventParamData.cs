using System;

/// <summary>
/// Per-character event parameters (affection).
/// </summary>
[Serializable]
public class EventParamData
{
}
