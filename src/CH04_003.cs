/*
 * Plays a scene on event map 24 in which both the item the player hands over and the dialogue read
 * aloud depend on the season value from flag 1636. The player gives m_sara a season-specific item,
 * and the matching reading table runs. m_sara then hands item 201 back, and a closing table
 * follows. At the end both characters are released and the player is placed at (5, 15) on map 7.
 */
using UnityEngine;

/// <summary>
/// 正月イベント：真実の宣告
/// </summary>
public class CH04_003 : CH04_Common
{
    //議長
    BlgCharController m_sara;
    //タケル
    BlgCharController m_takeru;
    //季節ごと
    int m_nSeason;

    /// <summary>
    /// 初期化
    /// </summary>
    protected override void _Start()
    {
        SetScriptAction(SB_FadeOutMapChange);
        SetScriptAction(SetInitialise);
    }

    void SetInitialise()
    {
        SetScriptAction(SetStartData);
        SetScriptAction(SetEventAct);
    }

    /// <summary>
    /// 開始データ
    /// </summary>
    void SetStartData()
    {
        // Read once, before the map loads. Action_10 and Talk_10 both switch on this stored value,
        // so the item and the reading always belong to the same season.
        m_nSeason = EventManager.GetInstance().GetFlagValue(1636);

        SB_LoadEventMapData(24, () =>
        {
            m_takeru = SB_LoadChara(14, true);
            SB_SetChara(m_takeru, new Vector2(8.5f, 3.0f), 90);

            m_sara = SB_LoadChara(22, true);
            SB_SetChara(m_sara, new Vector2(8.0f, 4.0f), 90);

            SB_SetChara(m_player, new Vector2(6.0f, 4.0f), 270);
            SB_SetEventCamera(true, new Vector2(7.5f, 5.0f), true, true, true);
            SB_ChangeBgm(3);
        });
    }

    /// <summary>
    /// イベントの動作
    /// </summary>
    void SetEventAct()
    {
        SetScriptAction(FadeIn);

        SetScriptAction(Action_00);
        SetScriptAction(Talk_00);

        SetScriptAction(Action_10);
        SetScriptAction(Talk_10);

        SetScriptAction(Action_20);
        SetScriptAction(Talk_20);

        SetScriptAction(SB_FadeOutEvLoadMap);
        SetScriptAction(SetEndEvent);

        SetScriptAction(FadeIn);
    }

    void Action_00()
    {
    }

    /// <summary>
    /// サラ話する
    /// </summary>
    void Talk_00()
    {
        SetEvenTable(96);
    }

    /// <summary>
    /// 手紙を渡す
    /// </summary>
    void Action_10()
    {
        int nTable;
        // Chooses the item the player hands to m_sara. For example, SPRING gives 183. An unmatched
        // season falls back to 181, the same item as WINTER.
        switch (m_nSeason)
        {
            case (int)SeasonFlagValue.WINTER:
                nTable = 181;
                break;
            case (int)SeasonFlagValue.SPRING:
                nTable = 183;
                break;
            case (int)SeasonFlagValue.SUMMER:
                nTable = 193;
                break;
            case (int)SeasonFlagValue.FALL:
                nTable = 211;
                break;
            default:
                nTable = 181;
                break;
        }
        SB_PresentActionEx(m_player, m_sara, nTable, 1, false, 24);
    }

    /// <summary>
    /// 議長が読む
    /// </summary>
    void Talk_10()
    {
        int nTable = 0;
        // Chooses the reading that pairs with the item from Action_10. For example, SUMMER pairs
        // item 193 with table 109, and FALL pairs item 211 with table 114.
        switch (m_nSeason)
        {
            case (int)SeasonFlagValue.WINTER:
                nTable = 99;
                break;
            case (int)SeasonFlagValue.SPRING:
                nTable = 104;
                break;
            case (int)SeasonFlagValue.SUMMER:
                nTable = 109;
                break;
            case (int)SeasonFlagValue.FALL:
                nTable = 114;
                break;
        }
        SetEvenTable(nTable);
    }

    /// <summary>
    /// 手段を渡す
    /// </summary>
    void Action_20()
    {
        // The direction is reversed from Action_10: m_sara gives and the player receives. Item 201
        // is the same id the player hands to m_doc in CH04_004.
        SB_PresentActionEx(m_sara, m_player, 201, 1, false, 0);
    }

    /// <summary>
    /// サラが喋る
    /// </summary>
    void Talk_20()
    {
        SetEvenTable(119);
    }

    /// <summary>
    /// 終わりのイベント
    /// </summary>
    void SetEndEvent()
    {
        //議長とタケル削除
        m_sara.Release();
        // Both characters are released before SB_EndEventdMapData, so neither is still loaded when
        // map 7 is set up.
        m_takeru.Release();

        //マップをロードする
        SB_EndEventdMapData(7, () =>
        {
            SB_SetChara(m_player, new Vector2(5, 15), 0);
            SB_ResetEventCamera(false);
        });
    }
}
