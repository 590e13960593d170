using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Chooses the save slot to save to or load from. A save closes with decide, a load with
/// shutdown (the game in play is replaced: in the field the player enters the loaded map); an empty slot can't be loaded.
/// </summary>
public class HUDWndDlgSaveLoadSelect : HUDWndDlgBase
{
    [SerializeField, Tooltip("スロットごとのボタンのテキスト")]
    private Text[] m_textSlotAry = null;

    private bool m_isSave;

    public void setup(bool in_isSave)
    {
        m_isSave = in_isSave;
        SaveDataManager saveDataManager = SaveDataManager.GetInstance();
        for (int slot = 0; slot < m_textSlotAry.Length; slot++)
        {
            m_textSlotAry[slot].text = MessageData.GetLocal("SaveLoad_slot") + " " + (slot + 1)
                + (saveDataManager.IsExist(slot) ? "" : " " + MessageData.GetLocal("SaveLoad_empty"));
        }
    }

    public void OnSlot0Button() { selectSlot(0); }
    public void OnSlot1Button() { selectSlot(1); }
    public void OnSlot2Button() { selectSlot(2); }

    private void selectSlot(int in_slot)
    {
        SaveDataManager saveDataManager = SaveDataManager.GetInstance();
        if (m_isSave)
        {
            saveDataManager.Save(in_slot);
            HUDManager.GetInstance().getGameParameterCache().setDataSlotUsed(in_slot);
            OnDecide(HUDRsltWnd.createDecide(), true);
        }
        else if (saveDataManager.IsExist(in_slot))
        {
            saveDataManager.Load(in_slot);
            HUDManager.GetInstance().getGameParameterCache().setDataSlotUsed(in_slot);
            if (GameTask.GetInstance().IsInGame())
            {
                GameTask.GetInstance().EnterSavedMap();
            }
            OnDecide(HUDRsltWnd.createShutdown(), true);
        }
        else
        {
            HUDManager.PlaySEAlert();
        }
    }
}
