/*
 * Livestock info panel that passes its id to a launcher. On start it either shows as a standalone
 * view with its own dark backdrop and cancel button, or hides both when embedded. Callers call
 * setup first, because it clears the centering and standalone flags, and then call centering or
 * corpView before StartImpl reads them.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDWndAnimalInfo : HUDWndDlgBase
{
    [SerializeField]
    [Tooltip("単独閲覧起動の時の裏の黒幕")]
    private HUDCtrlBackground m_background = null;
    [SerializeField]
    [Tooltip("単独閲覧起動の時のキャンセルボタン")]
    private Button m_cancelButton = null;
    [SerializeField]
    [Tooltip("センタリング時にXpositionを0にするルートオブジェクト")]
    private RectTransform m_centerBase = null;
    [SerializeField]
    [Tooltip("動物情報のランチャー")]
    private HUDCtrlAnimalInfoLauncher m_animalInfoLauncher = null;

    /// <summary>
    /// Both flags are read in StartImpl, and m_corpView is read again whenever cancel is pressed.
    /// </summary>
    private bool m_centering;
    private bool m_corpView;

    public void setup(HUDIdCharaLivestock in_id)
    {
        clearVariable();
        if(null != m_animalInfoLauncher)
        {
            m_animalInfoLauncher.setId(in_id);
        }
    }

    public void centering()
    {
        m_centering = true;
    }

    public void corpView()
    {
        m_corpView = true;
    }

    protected override void StartImpl()
    {
        base.StartImpl();

        if(m_centering)
        {
            if(null != m_centerBase)
            {
                // Only the x position is zeroed, so the vertical and depth placement stay as laid
                // out.
                m_centerBase.localPosition = new UnityEngine.Vector3(0.0f, m_centerBase.localPosition.y, m_centerBase.localPosition.z);
            }
        }

        if(m_corpView)
        {
            if(null != m_background)
            {
                m_background.gameObject.SetActive(true);
            }
            if(null != m_cancelButton)
            {
                m_cancelButton.gameObject.SetActive(true);
            }
            // Only the standalone view claims occupying input focus.
            HUDManager.GetInstance().inputFocusSetOccupy(this, true);
        }
        else
        {
            if(null != m_background)
            {
                m_background.gameObject.SetActive(false);
            }
            if(null != m_cancelButton)
            {
                m_cancelButton.gameObject.SetActive(false);
            }
        }
    }

    public override void OnCancelButton()
    {
        // Cancel is ignored when embedded, matching the cancel button being hidden in that mode.
        if(m_corpView)
        {
            base.OnCancelButton();
        }
    }

    private void clearVariable()
    {
        m_centering = false;
        m_corpView = false;
    }
}
