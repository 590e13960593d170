using System;
using System.Collections.Generic;

/// <summary>
/// The game's flags: the value of each flag id (0 = not set).
/// </summary>
[Serializable]
public class FlagData
{
    public List<int> m_flag = new List<int>();

    public int GetFlag(int in_id)
    {
        return in_id < m_flag.Count ? m_flag[in_id] : 0;
    }
}
