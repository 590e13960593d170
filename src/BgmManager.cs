using UnityEngine;

/// <summary>
/// Plays the background music, one track at a time (id 0 = none); the player program shows what
/// would play.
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

    public void Play(int in_id)
    {
        m_id = in_id;
        Debug.Log("[sound] BGM " + in_id);
    }

    /// <summary>
    /// Plays track in_id, fading in over in_fadeTime seconds.
    /// </summary>
    public void Play(int in_id, float in_fadeTime, System.Action in_onEnd)
    {
        Play(in_id);
    }

    public void SetFadeIn(float in_time)
    {
        Debug.Log("[sound] BGM fade in " + in_time + "s");
    }

    public void SetFadeOut(float in_time)
    {
        Debug.Log("[sound] BGM fade out " + in_time + "s");
        m_id = 0;
    }

    public void SetFadeOut(float in_time, System.Action in_onEnd)
    {
        SetFadeOut(in_time);
    }

    public void Stop()
    {
        if (m_id != 0)
        {
            Debug.Log("[sound] BGM stop");
        }
        m_id = 0;
    }
}
