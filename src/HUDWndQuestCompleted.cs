using UnityEngine;

/// <summary>
/// A quest done: its name and the item it gives.
/// </summary>
public class HUDWndQuestCompleted : HUDWndDlgQuestOrder
{
    [SerializeField, Tooltip("報酬")]
    private HUDCtrlQuestReward m_reward = null;

    public void setup(int in_questId, int in_rewardItemId)
    {
        setup(in_questId);
        m_reward.setupItem(in_rewardItemId, 1);
    }
}
