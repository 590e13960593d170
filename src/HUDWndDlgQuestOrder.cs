using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Asks the player to take on a quest; OK closes it with decide.
/// </summary>
public class HUDWndDlgQuestOrder : HUDWndBase
{
    [SerializeField]
    private Text m_textQuest;

    [SerializeField]
    private Button m_buttonOK;

    public void setup(int in_questId)
    {
        m_textQuest.text = MessageData.GetLocal("QUEST_NAME_" + in_questId);
        HUDManager.GetInstance().SetFocusControl(m_buttonOK.gameObject);
    }

    public void OnDecide()
    {
        closeHUD(false, HUDRsltWnd.createDecide());
    }
}
