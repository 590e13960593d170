/*
 * A lazily made shared instance loads icon sprites by id from Resources and keeps no cache of its
 * own.
 */
using UnityEngine;

/// <summary>
/// Makes the characters' icon sprites (Resources/Icon/icon&lt;id&gt;).
/// </summary>
public class HUDMdlIconManager
{
    private static HUDMdlIconManager s_instance;

    public static HUDMdlIconManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new HUDMdlIconManager();
        }
        return s_instance;
    }

    public Sprite CreateSprite(int in_icondataId)
    {
        // The id is appended as decimal text, so id 7 loads Icon/icon7; a missing asset gives
        // null.
        return Resources.Load<Sprite>("Icon/icon" + in_icondataId);
    }
}
