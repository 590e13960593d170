using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tells that a quest is completed and which item it gives; OK closes it with decide.
/// </summary>
public class HUDWndQuestCompleted : HUDWndBase
{
    [SerializeField]
    private Text m_textQuest;

    [SerializeField]
    private Text m_textReward;

    [SerializeField]
    private Button m_buttonOK;

    public void setup(int in_questId, int in_rewardItemId)
    {
        m_textQuest.text = MessageData.GetLocal("QUEST_NAME_" + in_questId);
        m_textReward.text = MessageData.GetLocal("ITEM_NAME_" + in_rewardItemId);
        HUDManager.GetInstance().SetFocusControl(m_buttonOK.gameObject);
    }

    public void OnDecide()
    {
        closeHUD(false, HUDRsltWnd.createDecide());
    }
}
