using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The field's progress panel: how far the player has got (the flags set so far).
/// </summary>
public class HUDWndProgress : HUDWndValueBase
{
    [SerializeField, Tooltip("進行度")]
    private Text m_textProgress = null;

    protected override void updateValueImpl(HUDCtrlValue in_value, bool is_dirty)
    {
        int count = SaveDataManager.GetInstance().GetSaveData().m_flagData.m_flag.Count(flag => flag != 0);
        m_textProgress.text = MessageData.GetLocal("Progress") + " " + count;
        base.updateValueImpl(in_value, is_dirty);
    }
}
