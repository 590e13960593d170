/*
 * Caches definitions by id. The first request builds one from its g_db.CharDefine row, and later
 * requests get that same object back. A missing row makes the table throw
 * IndexOutOfRangeException, and nothing is cached.
 */
using System.Collections.Generic;

/// <summary>
/// Gives each character's definition, made once from the CharDefine table.
/// </summary>
public class CharDefineManager
{
    private static CharDefineManager s_instance;

    private Dictionary<int, CharDefine> m_defines = new Dictionary<int, CharDefine>();

    public static CharDefineManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new CharDefineManager();
        }
        return s_instance;
    }

    public CharDefine GetCharDefine(int in_id)
    {
        CharDefine def;
        if (!m_defines.TryGetValue(in_id, out def))
        {
            def = new CharDefine(in_id, g_db.CharDefine[in_id]);
            m_defines[in_id] = def;
        }
        return def;
    }
}
