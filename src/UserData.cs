using System;

/// <summary>
/// The player's profile.
/// </summary>
[Serializable]
public class UserData
{
}
