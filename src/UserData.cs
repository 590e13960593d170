using System;

/// <summary>
/// The player's profile.
/// </summary>
[Serializable]
public class UserData
{
    public string m_name = "";
    public int m_sex = DBaccessor.COMMONDEF.COMMONDEF_SEX_BOY;
    public int m_cloth;

    public void SetPlayerCloth(int in_cloth)
    {
        m_cloth = in_cloth;
    }

    /// <summary>The tips read (HUDIdTips).</summary>
    public System.Collections.Generic.List<int> m_readTips = new System.Collections.Generic.List<int>();
}
