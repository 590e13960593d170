using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Asks a name (of the player, or another target) in an input field; an empty name is refused.
/// </summary>
public class HUDWndDlgSettingName : HUDWndDlgBase
{
    public enum eTarget
    {
        player,
    };

    [SerializeField, Tooltip("タイトル")]
    private Text m_textTitle = null;

    [SerializeField, Tooltip("名前の入力欄")]
    private InputField m_inputName = null;

    public void setup(eTarget in_target, string in_name)
    {
        m_textTitle.text = MessageData.GetLocal("SettingName_" + in_target);
        m_inputName.text = in_name;
    }

    public void OnDecideButton()
    {
        if (m_inputName.text.Trim().Length == 0)
        {
            HUDManager.PlaySEAlert();
            return;
        }
        OnDecide(HUDRsltWndDlgSettingName.createDecide(m_inputName.text.Trim()), true);
    }
}
