using System;

/// <summary>
/// The player's money and condition.
/// </summary>
[Serializable]
public class StatusData
{
    public int m_money;

    public void AddMoney(int in_money)
    {
        m_money += in_money;
    }
}
