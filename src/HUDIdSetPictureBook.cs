/// <summary>
/// The picture book (and the people met): the characters recorded in it, their picture book flag
/// set (ScriptBase.SB_EntryPictureBook_Chara).
/// </summary>
public class HUDIdSetPictureBook : HUDIdSet
{
    public override void updateEntry()
    {
        m_entries.Clear();
        FlagData flagData = SaveDataManager.GetInstance().GetSaveData().m_flagData;
        for (int i = 0; i < g_db.CharDefine.GetSize(); i++)
        {
            if (g_db.CharDefine.Contains(i) && g_db.CharDefine[i].picturebook_flag != 0 && flagData.GetFlag(g_db.CharDefine[i].picturebook_flag) != 0)
            {
                m_entries.Add(HUDIdChara.create(i));
            }
        }
    }
}
