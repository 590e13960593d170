/*
 * Loading progress bar: setup sets the step total and addStep adds progress. Each update that
 * finds a change redraws the slider and closes the window once the total is reached.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ローディング用スライダー
/// </summary>
public class HUDWndLoadingSlider : HUDWndBase
{
    /// <summary>スライダー</summary>
    [SerializeField, Tooltip("スライダー")]
    private Slider m_slider;

    //ステップの最大値
    private int m_stepNumMax;
    //現在のステップの合計
    private int m_currentStep;
    //スライダーを汚す
    private bool m_sliderIsDirty;

    /*
     * HUDWndLoadingSlider側が定義しているインターフェイス
     */

    /// <summary>初期化</summary>
    /// <param name="in_stepNumMax">ステップの最大値</param>
    public void setup(int in_stepNumMax)
    {
        m_stepNumMax = in_stepNumMax;
        m_currentStep = 0;

        m_sliderIsDirty = true;
    }

    /// <summary>ステップを進める</summary>
    /// <param name="in_step">加えるステップ数</param>
    public void addStep(int in_step)
    {
        m_currentStep += in_step;
        m_sliderIsDirty = true;
    }

    /*
     * MonoBehaviourの実装
     */

    /// <summary>継承用更新</summary>
    protected override void UpdateImpl()
    {
        // Nothing is redrawn or checked until setup or addStep marks the slider dirty.
        if (!m_sliderIsDirty)
        {
            return;
        }

        //値更新
        if(m_slider != null)
        {
            if(m_stepNumMax > 0)
            {
                if(m_currentStep > m_stepNumMax)
                {
                    m_slider.value = 1f;
                }
                else
                {
                    // Example: 3 steps of 12 gives 0.25, and any count past the total pins the bar
                    // at 1.
                    m_slider.value = (float)m_currentStep / (float)m_stepNumMax;
                }
            }
            else
            {
                // A total of zero or less shows the bar at half. Because the count starts at 0,
                // such a window also closes on its first update.
                m_slider.value = 0.5f;
            }
        }


        //規定まで進んだら終了
        if (m_currentStep >= m_stepNumMax)
        {
            //自身が破棄されるのでこの場では戻り値は汚さない
            closeHUD(false,HUDRsltWnd.createShutdown());
        }
        m_sliderIsDirty = false;
    }
}
