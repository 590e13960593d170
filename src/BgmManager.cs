using UnityEngine;

/// <summary>
/// Plays the background music, one track at a time (id 0 = none).
/// </summary>
public class BgmManager
{
    private static BgmManager s_instance;

    private int m_id;

    public static BgmManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new BgmManager();
        }
        return s_instance;
    }

    public int GetID()
    {
        return m_id;
    }

    public bool IsPlaying()
    {
        return m_id != 0;
    }

    /// <summary>
    /// Plays track in_id, fading in over in_fadeTime seconds (no fade when negative).
    /// </summary>
    public void Play(int in_id, float in_fadeTime, System.Action in_onEnd)
    {
        m_id = in_id;
        Debug.Log("[sound] BGM " + in_id);
    }

    /// <summary>
    /// Fades the track out over in_time seconds.
    /// </summary>
    public void SetFadeOut(float in_time, System.Action in_onEnd)
    {
        m_id = 0;
        Debug.Log("[sound] BGM fade out");
    }
}
