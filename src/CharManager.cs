using System.Collections.Generic;
using DBaccessor;
using ModelRender;
using UnityEngine;

/// <summary>
/// The characters on the map, by character id.
/// </summary>
public class CharManager
{
    private static CharManager s_instance;

    public bool m_isSystemUpdate = true;
    private Dictionary<int, BlgCharController> m_chars = new Dictionary<int, BlgCharController>();

    /// <summary>
    /// The asset bundle of the character models (StreamingAssets/chara).
    /// </summary>
    private AssetBundle m_charBundle;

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
    /// Puts the character on the map in its start motion and clothes, with its model and tools.
    /// </summary>
    public BlgCharController Create(CharDefine in_def, string in_anime, int in_cloth)
    {
        GameObject go = new GameObject("Chara" + in_def.id);
        BlgCharController chara = go.AddComponent<BlgCharController>();
        CharData charData = CreateCharData(in_def.id, in_cloth);
        charData.m_model.transform.SetParent(go.transform, false);
        chara.Setup(in_def, charData);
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

    /// <summary>
    /// The definition of a character. forceUsePlayerGirl turns the player into the girl player
    /// (the player row of sex girl).
    /// </summary>
    public CharDefine GetDef(int in_charID, bool in_forceUsePlayerGirl)
    {
        if (in_forceUsePlayerGirl && g_db.CharDefine[in_charID].type == COMMONDEF.COMMONDEF_CTYPE_PLAYER)
        {
            for (int i = 0; i < g_db.CharDefine.GetSize(); i++)
            {
                if (g_db.CharDefine.Contains(i) && g_db.CharDefine[i].type == COMMONDEF.COMMONDEF_CTYPE_PLAYER && g_db.CharDefine[i].sex == COMMONDEF.COMMONDEF_SEX_GIRL)
                {
                    return new CharDefine(i, g_db.CharDefine[i]);
                }
            }
        }
        return new CharDefine(in_charID, g_db.CharDefine[in_charID]);
    }

    /// <summary>
    /// Builds a character's model in the outfit clothVar: the prefab from the bundle, its
    /// textures and placement, and the tools of the anime sets.
    /// </summary>
    public CharData CreateCharData(int in_charID, int in_clothVar, bool in_forceUsePlayerGirl = false)
    {
        if (m_charBundle == null)
        {
            m_charBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/chara");
        }
        CharData charData = new CharData();
        charData.m_accessor = new CharAccessor(in_charID, in_clothVar, m_charBundle, in_forceUsePlayerGirl);
        charData.m_model = Object.Instantiate(charData.m_accessor.getObject());
        charData.m_accessor.SetTexture(charData.m_model);
        charData.m_accessor.setUpPosition(charData.m_model, DialogSetting.OFF);
        charData.m_tools = AnimationManager.attachTools(charData);
        return charData;
    }
}
