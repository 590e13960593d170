using System.Collections.Generic;

/// <summary>
/// The characters on the map, by character id.
/// </summary>
public class CharManager
{
    private static CharManager s_instance;

    private Dictionary<int, BlgCharController> m_chars = new Dictionary<int, BlgCharController>();

    public static CharManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new CharManager();
        }
        return s_instance;
    }

    /// <summary>
    /// The character of that id, or null when it is not on the map.
    /// </summary>
    public BlgCharController Get(int in_charId)
    {
        BlgCharController chara;
        return m_chars.TryGetValue(in_charId, out chara) ? chara : null;
    }
}
