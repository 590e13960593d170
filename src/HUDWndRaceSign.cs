using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The race's start sign: playAnimation shows the sign's call, and the sign closes when its
/// animation has run.
/// </summary>
public class HUDWndRaceSign : HUDWndBase
{
    public enum eAnimation
    {
        readyGo,
    };

    private const float ANIMATION_TIME = 2.0f;

    [SerializeField, Tooltip("合図")]
    private Text m_textSign = null;

    public void playAnimation(eAnimation in_animation)
    {
        m_textSign.text = MessageData.GetLocal("RaceSign_" + in_animation);
        setAnimatorTrigger(in_animation.ToString());
        StartCoroutine(closeAfterAnimation());
    }

    private IEnumerator closeAfterAnimation()
    {
        yield return new WaitForSeconds(ANIMATION_TIME);
        closeHUD(false, HUDRsltWnd.createDecide());
    }
}
