using System;

/// <summary>
/// What the save data keeps of one character: affection (0 to 1000) and clothing.
/// </summary>
[Serializable]
public class NpcParamData
{
    public int m_charaId;
    public int m_havorable;
    public int m_cloth;

    public CharDefine GetCharDefine()
    {
        return CharDefineManager.GetInstance().GetCharDefine(m_charaId);
    }

    public int GetCharaCloth()
    {
        return m_cloth;
    }

    public void SetCharaCloth(int in_cloth)
    {
        m_cloth = in_cloth;
    }
}
