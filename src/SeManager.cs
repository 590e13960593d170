using UnityEngine;

/// <summary>
/// Plays the sound effects on numbered channels; the player program shows what would play.
/// </summary>
public class SeManager
{
    private static SeManager s_instance;

    private int m_channel;

    public static SeManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new SeManager();
        }
        return s_instance;
    }

    /// <summary>
    /// Plays the sound and returns its channel.
    /// </summary>
    public int PlayTBT(int in_id, bool in_isLoop = false, float in_volume = 1.0f)
    {
        Debug.Log("[sound] SE " + in_id);
        return ++m_channel;
    }

    public void StopAll()
    {
        Debug.Log("[sound] SE stop all");
    }

    public void Stop(int in_channel)
    {
        Debug.Log("[sound] SE stop channel " + in_channel);
    }

    public void SetFadeOut(int in_channel, float in_time)
    {
        Debug.Log("[sound] SE fade out channel " + in_channel);
    }
}
