using UnityEngine;

/// <summary>
/// Plays the sound effects.
/// </summary>
public class SeManager
{
    private static SeManager s_instance;

    public static SeManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new SeManager();
        }
        return s_instance;
    }

    public void StopAll()
    {
        Debug.Log("[sound] stop all SE");
    }
}
