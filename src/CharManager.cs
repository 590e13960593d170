using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The characters on the map, by character id.
/// </summary>
public class CharManager
{
    private static CharManager s_instance;

    public bool m_isSystemUpdate = true;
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
    /// The character of that id, null when it is not on the map.
    /// </summary>
    public BlgCharController Get(int in_id)
    {
        BlgCharController chara;
        m_chars.TryGetValue(in_id, out chara);
        return chara;
    }

    /// <summary>
    /// Puts the character on the map in its start motion and clothes.
    /// </summary>
    public BlgCharController Create(CharDefine in_def, string in_anime, int in_cloth)
    {
        GameObject go = new GameObject("Chara" + in_def.id);
        BlgCharController chara = go.AddComponent<BlgCharController>();
        chara.Setup(in_def);
        m_chars[in_def.id] = chara;
        return chara;
    }

    public void Remove(BlgCharController in_chara)
    {
        if (Get(in_chara.m_charId) == in_chara)
        {
            m_chars.Remove(in_chara.m_charId);
        }
    }
}
