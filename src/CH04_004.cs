/*
 * Continues the m_doc scene on event map 20. After dialogue, the player hands item 201 to m_doc,
 * m_doc plays motion 10, and m_doc hands item 857 back. The scene then cuts mid-event to map 3,
 * where m_heruba is loaded hidden and then warps in to speak. The end clears flags 1891 and 1896,
 * undoing the 1896 set by CH04_002, and ends the event without a map id.
 */
using UnityEngine;

/// <summary>
/// 正月イベント：最年長の約束
/// </summary>
public class CH04_004 : CH04_Common
{
    //カエル
    BlgCharController m_doc;
    /// <summary>
    /// Created only in MapJump_10 once map 3 has loaded. Action_40, Talk_40 and SetEndEvent all
    /// rely on that step having run first.
    /// </summary>
    BlgCharController m_heruba;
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
        SB_LoadEventMapData(20, () =>
        {
            m_doc = SB_LoadChara(27, true);
            SB_SetChara(m_doc, new Vector2(7.0f, 5.0f), 0);
            SB_SetChara(m_player, new Vector2(7.0f, 3.0f), 180);
            SB_SetEventCamera(true, new Vector2(7.0f, 5.5f),true,true,true);
            SB_ChangeBgm(13);
        });
    }

    /// <summary>
    /// イベントの動作
    /// </summary>
    void SetEventAct()
    {
        SetScriptAction(FadeIn);

        SetScriptAction(Talk_00);

        SetScriptAction(Action_10);
        SetScriptAction(Talk_10);

        SetScriptAction(Action_20);
        SetScriptAction(Talk_20);

        SetScriptAction(Action_30);
        SetScriptAction(Talk_30);

        // A plain fade is used here because MapJump_10 loads map 3 itself with
        // SB_LoadEventMapData. This keeps the event running so Action_40 and Talk_40 can still
        // play.
        SetScriptAction(SB_FadeOutEv);
        SetScriptAction(MapJump_10);

        SetScriptAction(FadeIn);

        SetScriptAction(Action_40);
        SetScriptAction(Talk_40);

        SetScriptAction(SB_FadeOutEv);

        SetScriptAction(SetEndEvent);

        SetScriptAction(FadeIn);
    }

    /// <summary>
    /// カエルが喋る
    /// </summary>
    void Talk_00()
    {
        SetEvenTable(127);
    }

    /// <summary>
    /// カエルが警戒
    /// </summary>
    void Action_10()
    {
        SB_PresentActionEx(m_player, m_doc, 201, 1, false, 24);
    }

    /// <summary>
    /// カエルが驚く
    /// </summary>
    void Talk_10()
    {
        SetEvenTable(131);
    }

    /// <summary>
    /// カエルが驚く
    /// </summary>
    void Action_20()
    {
        SB_CharaCtrl_NPC_MOTION(m_doc, 10, true);
    }

    /// <summary>
    /// カエルが喋る
    /// </summary>
    void Talk_20()
    {
        SetEvenTable(141);
    }

    /// <summary>
    /// リングを渡す
    /// </summary>
    void Action_30()
    {
        // Item 857 goes to the player here. CH04_005 later shows it as a map sprite, and CH04_007
        // uses it up.
        SB_PresentActionEx(m_doc, m_player, 857, 1, true, 24);
    }

    /// <summary>
    /// カエルが受け取る
    /// </summary>
    void Talk_30()
    {
        SetEvenTable(143);
    }

    /// <summary>
    /// カエルを削除する
    /// </summary>
    void MapJump_10()
    {
        //カエルを削除する
        m_doc.Release();

        //マップをロードする
        SB_LoadEventMapData(3, () =>
        {
            m_heruba = SB_LoadChara(31, true);
            SB_SetChara(m_heruba, new Vector2(5, 50), 180);
            // Hidden on load so that the SB_CharaCtrl_WARP_CORO call in Action_40 is what brings
            // it into view.
            SB_SetHide(m_heruba, true, true);
            SB_SetChara(m_player, new Vector2(5, 52), 0);
            SB_SetEventCamera(true, new Vector2(5, 52),true,true,true);
        });
    }

    /// <summary>
    /// ヘルバが出現
    /// </summary>
    void Action_40()
    {
        SB_CharaCtrl_WARP_CORO(m_heruba, true);
    }

    /// <summary>
    /// ヘルバが喋る
    /// </summary>
    void Talk_40()
    {
        SetEvenTable(147);
    }

    /// <summary>
    /// 終わりのイベント
    /// </summary>
    void SetEndEvent()
    {
        m_heruba.Release();

        // Flag 1896 was set at the end of CH04_002. Both flags are cleared before the event map is
        // left.
        EventManager.GetInstance().ResetFlag(1891);
        EventManager.GetInstance().ResetFlag(1896);

        //マップをロードする
        SB_EndEventdMapData(() =>
        {
            SB_ResetEventCamera(false);
        });
    }
}
