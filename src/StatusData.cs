using System;

/// <summary>
/// The player's money and condition.
/// </summary>
[Serializable]
public class StatusData
{
    public int m_money;
    /// <summary>Life in thousandths of a half heart (see HUDWndStatus).</summary>
    public int m_life;
    public int m_maxlife;
    public DataDefineEnumPlayerCondition m_condition;

    public void AddMoney(int in_money)
    {
        m_money += in_money;
    }

    /// <summary>
    /// Money changes by in_money; the two callbacks (unused by the HUD) and in_viewMessage come
    /// from the shops' form of the call.
    /// </summary>
    public void AddMoney(int in_money, System.Action in_onBegin, System.Action in_onEnd, bool in_viewMessage)
    {
        AddMoney(in_money);
    }

    public void AddMaxLife(int in_life)
    {
        m_maxlife += in_life;
    }

    /// <summary>
    /// Life rises by in_life, up to the maximum.
    /// </summary>
    public void RecoveryLife(int in_life)
    {
        m_life = Math.Min(m_life + in_life, m_maxlife);
    }
}
