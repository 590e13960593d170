using System;
using System.Collections.Generic;

/// <summary>
/// Per-character event parameters (affection, clothing) and the family, calendar and quest
/// state that the events keep.
/// </summary>
[Serializable]
public class EventParamData
{
    // Characters 1 and 2 are the player, 3 to 8 the children; the town's people start at 9.
    private const int NPC_FIRST = 9;

    public List<NpcParamData> m_npc = new List<NpcParamData>();
    public int m_childGrowthLevel;
    public string[] m_petName = new string[10];
    public int m_anniversaryTime;
    public int m_anniversaryEvent;
    public int m_fishingPoint;
    public int m_promiseAnniversaryId;
    public int m_questOrder;
    public List<int> m_questCleared = new List<int>();
    public int m_irisShopState;

    /// <summary>
    /// A new game knows every character of the CharDefine table from 9 on.
    /// </summary>
    public void InitNPC()
    {
        for (int id = NPC_FIRST; id < g_db.CharDefine.GetSize(); id++)
        {
            if (g_db.CharDefine.Contains(id))
            {
                AddNPC(id);
            }
        }
    }

    public void AddNPC(int in_charaId)
    {
        NpcParamData param = new NpcParamData();
        param.m_charaId = in_charaId;
        m_npc.Add(param);
    }

    public NpcParamData GetParam_byCharaId(int in_charaId)
    {
        return m_npc.Find(param => param.m_charaId == in_charaId);
    }
}
