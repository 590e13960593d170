using System;

/// <summary>
/// The player's profile.
/// </summary>
[Serializable]
public class UserData
{
    /// <summary>The tips read (HUDIdTips).</summary>
    public System.Collections.Generic.List<int> m_readTips = new System.Collections.Generic.List<int>();
}
