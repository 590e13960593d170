using UnityEngine;

/// <summary>
/// Plays the background music; the player program shows what would play.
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

    public void Play(int in_id)
    {
        m_id = in_id;
        Debug.Log("[bgm] play " + in_id);
    }

    public void SetFadeIn(float in_time)
    {
        Debug.Log("[bgm] fade in " + in_time + "s");
    }

    public void SetFadeOut(float in_time)
    {
        Debug.Log("[bgm] fade out " + in_time + "s");
        m_id = 0;
    }

    public void Stop()
    {
        if (m_id != 0)
        {
            Debug.Log("[bgm] stop");
        }
        m_id = 0;
    }
}
