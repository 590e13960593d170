using System;

/// <summary>
/// The game's flags: one int value per flag id. A flag is set when its value is not 0.
/// </summary>
[Serializable]
public class FlagData
{
    public const int FLAG_MAX = 4096;

    public int[] m_flag = new int[FLAG_MAX];

    public int GetFlag(int in_id)
    {
        return m_flag[in_id];
    }

    public void SetFlag(int in_id, int in_value)
    {
        m_flag[in_id] = in_value;
    }
}
