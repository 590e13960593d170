/*
 * Fades a full-screen image's alpha from its current value to 1 (out) or 0 (in) over a given time,
 * advancing each frame in Update and calling the stored callback once the end is reached. Each
 * FadeOut or FadeIn goes through startFade, which replaces any fade in progress and its pending
 * callback.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The full-screen mask that fades the screen out to its base colour and back in over time,
/// calling back at the end even when the screen is already there.
/// </summary>
public class ScreenFadeMask : MonoBehaviour
{
    private static ScreenFadeMask s_instance;

    private Image m_mask;
    private float m_from;
    private float m_to;
    private float m_time;
    private float m_elapsed;
    private System.Action m_callback;
    private bool m_isFading = false;

    public static ScreenFadeMask GetInstance()
    {
        if (s_instance == null)
        {
            // AddComponent runs Awake at once, which sets s_instance before it is returned.
            new GameObject("ScreenFadeMask").AddComponent<ScreenFadeMask>();
        }
        return s_instance;
    }

    private void Awake()
    {
        s_instance = this;
        m_mask = gameObject.AddComponent<Image>();
        m_mask.color = new Color(0f, 0f, 0f, 0f);
    }

    private void Update()
    {
        if (!m_isFading)
        {
            return;
        }
        m_elapsed += Time.deltaTime;
        // A time of 0 or less gives rate 1 at once, so the fade ends on the next frame; fading in
        // over 0.6 s from alpha 1, after 0.3 s the rate is 0.5 and the alpha 0.5.
        float rate = m_time > 0f ? Mathf.Clamp01(m_elapsed / m_time) : 1f;
        setAlpha(Mathf.Lerp(m_from, m_to, rate));
        if (rate >= 1f)
        {
            m_isFading = false;
            // The callback is cleared before it runs, so a callback that starts another fade keeps
            // that fade's new callback.
            System.Action cb = m_callback;
            m_callback = null;
            if (cb != null)
            {
                cb();
            }
        }
    }

    private void setAlpha(float in_alpha)
    {
        Color color = m_mask.color;
        color.a = in_alpha;
        m_mask.color = color;
    }

    private void startFade(float in_to, float in_time, System.Action in_callback)
    {
        // Starting from the current alpha lets an interrupted fade go on from where it stopped.
        m_from = m_mask.color.a;
        m_to = in_to;
        m_time = in_time;
        m_elapsed = 0f;
        m_callback = in_callback;
        m_isFading = true;
    }

    public void FadeOut(float in_time, System.Action in_callback, bool in_isShowIndicator)
    {
        startFade(1f, in_time, in_callback);
    }

    public void FadeOut(float in_time, bool in_isShowIndicator)
    {
        startFade(1f, in_time, null);
    }

    public void FadeIn(float in_time, System.Action in_callback)
    {
        startFade(0f, in_time, in_callback);
    }

    public void FadeIn(float in_time)
    {
        startFade(0f, in_time, null);
    }

    public void setBaseColor(float in_r, float in_g, float in_b)
    {
        m_mask.color = new Color(in_r, in_g, in_b, m_mask.color.a);
    }
}
