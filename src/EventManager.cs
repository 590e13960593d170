using System;
using UnityEngine;

/// <summary>
/// Starts the event scripts by class name, keeps the flags (in the save data) and the family,
/// partner and quest state the scripts read.
/// </summary>
public class EventManager
{
    // Flags whose value is the married partner: 1859 for character 9 up to 1868 for character 18.
    private const int FLAG_MARRIED_FIRST = 1859;
    private const int PARTNER_FIRST = 9;
    private const int PARTNER_COUNT = 10;

    private static EventManager s_instance;

    /// <summary>
    /// The NPC the player is talking to, set by the talk system before it starts a talk script.
    /// </summary>
    public BlgCharController m_talkNPC;

    public static EventManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new EventManager();
        }
        return s_instance;
    }

    private static SaveData save()
    {
        return SaveDataManager.GetInstance().GetSaveData();
    }

    //---------- flags

    public void SetFlag(int in_id)
    {
        save().m_flagData.SetFlag(in_id, 1);
    }

    public void ResetFlag(int in_id)
    {
        save().m_flagData.SetFlag(in_id, 0);
    }

    public bool CheckFlag(int in_id)
    {
        return save().m_flagData.GetFlag(in_id) != 0;
    }

    public void SetFlagValue(int in_id, int in_value)
    {
        save().m_flagData.SetFlag(in_id, in_value);
    }

    public int GetFlagValue(int in_id)
    {
        return save().m_flagData.GetFlag(in_id);
    }

    //---------- scripts

    /// <summary>
    /// Starts the event script of that class name; an unknown name is reported and nothing starts.
    /// </summary>
    public ScriptBase StartEventScript(string in_name, bool in_isMapJump = false)
    {
        Type type = typeof(ScriptBase).Assembly.GetType(in_name);
        if (type == null || !typeof(ScriptBase).IsAssignableFrom(type))
        {
            Debug.LogWarning("Unknown event script: " + in_name);
            return null;
        }
        Debug.Log("Event start: " + in_name);
        ScriptBase script = GameScriptManager.GetInstance().AddScript(type);
        script.m_isMapJump = in_isMapJump;
        return script;
    }

    /// <summary>
    /// Starts the system script whose ScriptAttribute has that id; an unknown id is reported.
    /// </summary>
    public ScriptBase StartEventScript(int in_id, bool in_isMapJump = false)
    {
        foreach (Type type in typeof(ScriptBase).Assembly.GetTypes())
        {
            ScriptAttribute attribute = (ScriptAttribute)Attribute.GetCustomAttribute(type, typeof(ScriptAttribute));
            if (attribute != null && attribute.m_id == in_id)
            {
                return StartEventScript(type.FullName, in_isMapJump);
            }
        }
        Debug.LogWarning("Unknown event script: " + in_id);
        return null;
    }

    public void EndEventScript(string in_name)
    {
        Debug.Log("Event end: " + in_name);
    }

    /// <summary>
    /// The last running script has ended: back to the field.
    /// </summary>
    public void EndEventScriptFlag()
    {
        GameTask.GetInstance().StartField();
    }

    /// <summary>
    /// The conversation with the talk NPC is over.
    /// </summary>
    public void TalkEventCallback()
    {
        m_talkNPC = null;
    }

    //---------- family

    public int GetPartnerID()
    {
        for (int i = 0; i < PARTNER_COUNT; i++)
        {
            if (CheckFlag(FLAG_MARRIED_FIRST + i))
            {
                return PARTNER_FIRST + i;
            }
        }
        return 0;
    }

    public bool CheckMarriage()
    {
        return GetPartnerID() != 0;
    }

    public bool CheckPlayerSexBoy()
    {
        return save().m_userData.m_sex == DBaccessor.COMMONDEF.COMMONDEF_SEX_BOY;
    }

    /// <summary>
    /// The child (characters 3 to 8) among the NPCs of the save data, 0 when there is none.
    /// </summary>
    public int GetFirstChildID()
    {
        for (int id = 3; id < 9; id++)
        {
            if (save().m_eventParamData.GetParam_byCharaId(id) != null)
            {
                return id;
            }
        }
        return 0;
    }

    public int GetChildGrowthLevel()
    {
        return save().m_eventParamData.m_childGrowthLevel;
    }

    public void SetChildGrowthLevel(int in_level)
    {
        save().m_eventParamData.m_childGrowthLevel = in_level;
    }

    public string GetPetName(int in_no)
    {
        return save().m_eventParamData.m_petName[in_no];
    }

    //---------- calendar

    public void SetAnniversaryTime(int in_type)
    {
        save().m_eventParamData.m_anniversaryTime = in_type;
    }

    public bool IsAnniversaryEvent(int in_type)
    {
        return save().m_eventParamData.m_anniversaryEvent == in_type;
    }

    public int GetFishingPoint()
    {
        return save().m_eventParamData.m_fishingPoint;
    }

    /// <summary>
    /// The anniversary the player has promised to spend with someone (the invitation type).
    /// </summary>
    public void SetPromiseAnniversaryId(int in_type)
    {
        save().m_eventParamData.m_promiseAnniversaryId = in_type;
    }

    /// <summary>
    /// The fishing contest starts: its points count from 0.
    /// </summary>
    public void ResetFishingPoint()
    {
        save().m_eventParamData.m_fishingPoint = 0;
    }

    /// <summary>
    /// The dog race starts at the rank with the player (character, dog, level) and three rivals
    /// (character, AI, dog, level); the race itself is not among the scripts.
    /// </summary>
    public void DogRaceInit(int in_rank, int in_playerId, int in_playerDog, int in_playerDogLv,
                            int in_rival1Id, int in_rival1Ai, int in_rival1Dog, int in_rival1DogLv,
                            int in_rival2Id, int in_rival2Ai, int in_rival2Dog, int in_rival2DogLv,
                            int in_rival3Id, int in_rival3Ai, int in_rival3Dog, int in_rival3DogLv)
    {
        Debug.Log("Dog race rank " + in_rank + ": " + in_rival1Id + " " + in_rival2Id + " " + in_rival3Id);
    }

    //---------- quests

    public void SetQuestReceivedOrder(int in_questId)
    {
        save().m_eventParamData.m_questOrder = in_questId;
    }

    public void SetQuestResult(int in_charaId, int in_questId)
    {
        EventParamData data = save().m_eventParamData;
        data.m_questCleared.Add(in_charaId);
        data.m_questOrder = 0;
    }

    /// <summary>
    /// The quest ordered is the one asked about.
    /// </summary>
    public bool Check_HiIteam(int in_questId, PlayerData in_playerData)
    {
        return save().m_eventParamData.m_questOrder == in_questId;
    }

    public bool Check_ClearQuest(int in_charaId, PlayerData in_playerData)
    {
        return save().m_eventParamData.m_questCleared.Contains(in_charaId);
    }

    /// <summary>
    /// The quest the board posts next: the one after the last ordered.
    /// </summary>
    public int GetNewQuest()
    {
        return save().m_eventParamData.m_questOrder + 1;
    }

    /// <summary>
    /// The tips list reads the tips and which are read when it opens: nothing to prepare.
    /// </summary>
    public void UpDataTipsDisplay()
    {
    }

    public void UpDataIrisShopState(int in_state)
    {
        save().m_eventParamData.m_irisShopState = in_state;
    }
}
