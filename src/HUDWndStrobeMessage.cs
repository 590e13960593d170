/*
 * Shows a short-lived message, item, fish or quest notice, and fades it away while another HUD
 * holds the input. Each setup method stores its content and then puts the fade state machine into
 * stable at full alpha. On every update, unless the window is closing, the machine moves between
 * stable, toHide, hide and toShow according to HUDManager.isOccupyInput. Leaving stable freezes
 * the Animator, and returning to stable resumes it. The CanvasGroup alpha is only driven in the
 * second half of each 0.1 s transition.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDWndStrobeMessage : HUDWndValueBase
{
    [SerializeField, Tooltip("メッセージだけの時のText")]
    private Text m_textForMsg = null;

    [SerializeField, Tooltip("他のHUDの入力占有時にアルファアニメさせるCanvasGroup")]
    private CanvasGroup m_cgOccupyAnimation = null;
    [SerializeField, Tooltip("他のHUDの入力占有時に停止させるAnimator")]
    private Animator m_anmOccupyAnimation = null;

    // ここを書き換えるならHUDプレハブのアニメ関係も書き換える必要がある.
    private const float OCCUPY_ANIMATION_TIME = 0.1f;

    //---

    private eAnimationStep m_animationStep;
    /// <summary>
    /// Alpha at the moment the current step began, so an interrupted transition carries on from the
    /// alpha it had reached.
    /// </summary>
    private float m_alphaBeginStep;
    private float m_currentAlpha;
    /// <summary>
    /// Seconds spent in the current step. Every step change resets it to 0.
    /// </summary>
    private float m_passageTimeInStep;

    //----------------------

    public HUDWndStrobeMessage()
    {
    }

    public void setupForItem(int in_itemInfoId, int in_num, bool in_newRecord)
    {
        // Without an id container the item id is not set, but the fade machine still starts.
        HUDCtrlIdContainer idContainer = gameObject.GetComponent<HUDCtrlIdContainer>();
        if (idContainer != null)
        {
            // Value はアイテムウィンドウの表示を利用するので触らない.
            idContainer.setHUDId(HUDIdItemObtained.create(in_itemInfoId, in_num, in_newRecord));
        }

        setupCommon();
    }

    public void setupForFish(int in_itemInfoId, int in_num, bool in_newRecord, int in_size)
    {
        HUDCtrlIdContainer idContainer = gameObject.GetComponent<HUDCtrlIdContainer>();
        if (idContainer != null)
        {
            // Value はアイテムウィンドウの表示を利用するので触らない.
            idContainer.setHUDId(HUDIdItemFished.create(in_itemInfoId, in_num, in_newRecord, in_size));
        }

        setupCommon();
    }

    public void setupForQuest(int in_questId)
    {
        HUDCtrlIdContainer idContainer = gameObject.GetComponent<HUDCtrlIdContainer>();
        if (idContainer != null)
        {
            idContainer.setHUDId(HUDIdQuest.create(in_questId));
        }

        setupCommon();
    }

    public void setupForMessage(string in_msg)
    {
        if (m_textForMsg != null)
        {
            m_textForMsg.text = in_msg;
        }

        setupCommon();
    }

    /// <summary>
    /// Only the cached alpha is set to 1 here. The CanvasGroup alpha is not written, and the
    /// Animator is neither stopped nor resumed.
    /// </summary>
    private void setupCommon()
    {
        m_currentAlpha = 1.0f;
        stepInit(eAnimationStep.stable);
    }

    //----------------------

    private void stepOverwrite(eAnimationStep in_overwriteStep)
    {
        m_animationStep = in_overwriteStep;
        m_passageTimeInStep = 0.0f;

        m_alphaBeginStep = m_currentAlpha;
    }

    private void stepInit(eAnimationStep in_initialStep)
    {
        stepOverwrite(in_initialStep);
    }

    private void stepUpdate(eAnimationStep in_newStep)
    {
        // Only moves across the stable boundary touch the Animator: leaving stable stops it and
        // entering stable resumes it. Moves among toHide, hide and toShow leave its speed alone.
        if (m_animationStep != in_newStep)
        {
            if (m_animationStep == eAnimationStep.stable)
            {
                animationStop();
            }
            else if (in_newStep == eAnimationStep.stable)
            {
                animationResume();
            }

            stepOverwrite(in_newStep);
        }
    }

    protected override void onExecFirstClose()
    {
        // 途中でクローズされたら止めていたアニメを再開.
        animationResume();
    }

    //----------------------

    private void animationResume()
    {
        if (m_anmOccupyAnimation != null)
        {
            m_anmOccupyAnimation.speed = 1.0f;
        }
    }

    private void animationStop()
    {
        if (isClosing())
        {
            return;
        }

        if (m_anmOccupyAnimation != null)
        {
            m_anmOccupyAnimation.speed = 0.0f;
        }
    }

    private void setAlpha(float in_alpha)
    {
        // The input is clamped to 0..1. Changes of 1e-6 or less are ignored, so the CanvasGroup is
        // only written when the value actually changes.
        float validAlpha = Mathf.Clamp(in_alpha, 0.0f, 1.0f);

        float diff = validAlpha - m_currentAlpha;

        // 差分0.000001(確認して機能させるには1以下ならいくつでもOK)未満は扱わない.
        if (System.Math.Abs(diff) > 0.000001f)
        {
            m_currentAlpha = validAlpha;

            if (m_cgOccupyAnimation != null)
            {
                m_cgOccupyAnimation.alpha = validAlpha;
            }
        }
    }

    //----------------------

    protected override void UpdateImpl()
    {
        base.UpdateImpl();

        updateAnimation();
    }

    /// <summary>
    /// Returns true when HUDManager reports that no HUD holds the input. Because it is public and
    /// static, it can be called without an instance.
    /// </summary>
    public static bool isAbleWorking()
    {
        return !HUDManager.GetInstance().isOccupyInput();
    }

    private void updateAnimation()
    {
        if (isClosing())
        {
            return;
        }

        // The step is captured before dispatch, so time only accumulates in a frame that kept the
        // same step. A step entered during this frame starts counting from 0 on the next frame.
        eAnimationStep step = m_animationStep;

        bool occupyOtherHUD = !isAbleWorking();

        switch (m_animationStep)
        {
            case eAnimationStep.stable:
                updateAnimationStable(occupyOtherHUD);
                break;
            case eAnimationStep.toHide:
                updateAnimationToHide(occupyOtherHUD);
                break;
            case eAnimationStep.hide:
                updateAnimationHide(occupyOtherHUD);
                break;
            case eAnimationStep.toShow:
                updateAnimationToShow(occupyOtherHUD);
                break;
        }

        if (step == m_animationStep)
        {
            m_passageTimeInStep += Time.deltaTime;
        }
    }

    // 通常表示中.
    private void updateAnimationStable(bool in_occupyOtherHUD)
    {
        if (in_occupyOtherHUD)
        {
            // 他のHUDによって占有されたので隠しにいく.
            stepUpdate(eAnimationStep.toHide);
        }
    }

    // 隠しにいく.
    private void updateAnimationToHide(bool in_occupyOtherHUD)
    {
        if (in_occupyOtherHUD)
        {
            // Example: with a begin alpha of 1 and 0.075 s elapsed, growth is 0.75, grow is 1 -
            // 0.25/0.5 = 0.5 and alpha is 0.5. At 0.1 s grow reaches 0 and the step becomes hide.
            float growth = m_passageTimeInStep / OCCUPY_ANIMATION_TIME;

            if (growth > 0.5f)
            {
                // 0.5 ～ 1.0.
                // 連でアニメーターのlerp値が逆になっているので、alphaの移行のみ処理.
                float grow = 1.0f - ((growth - 0.5f) / 0.5f);
                float alpha = m_alphaBeginStep * grow;

                setAlpha(alpha);
                
                if (growth >= 1.0f)
                {
                    stepUpdate(eAnimationStep.hide);
                }
            }
            else
            {
                // クイックに0にし、それをlerpで戻すアニメになっているので、何もしない.
            }
        }
        else
        {
            // もう隠す必要がない.
            stepUpdate(eAnimationStep.toShow);
        }
    }

    // 隠している.
    private void updateAnimationHide(bool in_occupyOtherHUD)
    {
        if (in_occupyOtherHUD)
        {
            // 入力を占有する限りは隠しておく.
            if (m_currentAlpha > 0.01f)
            {
                setAlpha(0.0f);
            }
        }
        else
        {
            // もう隠す必要がないので戻しにいく.
            stepUpdate(eAnimationStep.toShow);
        }
    }

    // 戻しにいく.
    private void updateAnimationToShow(bool in_occupyOtherHUD)
    {
        if (in_occupyOtherHUD)
        {
            // 中断して隠しに入る.
            stepUpdate(eAnimationStep.toHide);
        }
        else
        {
            float growth = m_passageTimeInStep / OCCUPY_ANIMATION_TIME;

            if (growth > 0.5f)
            {
                // 0.5 ～ 1.0.
                // 連でアニメーターのlerp値が逆になっているので、alphaの移行のみ処理.
                float grow = (growth - 0.5f) / 0.5f;
                // Fades from the begin alpha up to 1. With a begin alpha of 0 and growth 0.75,
                // grow is 0.5 and alpha is 0.5. A hide interrupted at alpha 0.4 comes back from
                // 0.4.
                float alpha = m_alphaBeginStep + (1.0f - m_alphaBeginStep) * grow;

                setAlpha(alpha);

                if (growth >= 1.0f)
                {
                    setAlpha(1.0f);
                    // Entering stable from here resumes the Animator that was stopped when stable
                    // was left.
                    stepUpdate(eAnimationStep.stable);
                }
            }
            else
            {
                // クイックに0にし、それをlerpで戻すアニメになっているので、何もしない.
            }
        }
    }

    //---

    private enum eAnimationStep
    {
        stable,     // 通常.
        toHide,     // 隠しにいく.
        hide,       // 隠している.
        toShow,     // 戻しにいく.
    };
}
