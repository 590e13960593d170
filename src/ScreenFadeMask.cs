using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Fades the screen to black and back.
/// </summary>
public class ScreenFadeMask : MonoBehaviour
{
    private static ScreenFadeMask s_instance;

    public static ScreenFadeMask GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new GameObject("ScreenFadeMask").AddComponent<ScreenFadeMask>();
        }
        return s_instance;
    }

    /// <summary>
    /// Fades out over in_time seconds, then calls in_onEnd; in_keep leaves the screen black.
    /// </summary>
    public void FadeOut(float in_time, Action in_onEnd, bool in_keep)
    {
        StartCoroutine(fade(in_time, in_onEnd));
    }

    private IEnumerator fade(float in_time, Action in_onEnd)
    {
        yield return new WaitForSeconds(in_time);
        in_onEnd();
    }
}
