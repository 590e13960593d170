using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A message with one button that closes it.
/// </summary>
public class HUDWndDlgNotice : HUDWndDlgBase
{
    [SerializeField, Tooltip("メッセージ")]
    private Text m_textMessage = null;

    public void setMessage(string in_message)
    {
        m_textMessage.text = in_message;
    }

    public void OnDecideButton()
    {
        OnDecide(HUDRsltWnd.createDecide(), true);
    }
}
