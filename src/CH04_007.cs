/*
 * Plays a two-map scene. A short dialogue runs on event map 13, then the scene cuts to event map
 * 6, where the same four characters are loaded again at new positions and m_heruba and m_silva are
 * loaded hidden. There the player reacts, a sound and an effect play, and the map object at (20,
 * 29) is hidden and replaced. The others then react to a second effect, and the two hidden
 * characters warp in. The end releases everyone, sets flags 165, 178 and 1717, uses up item 857,
 * and ends the event without a map id.
 */
using UnityEngine;


/// <summary>
/// 正月イベント：女神9人
/// </summary>
public class CH04_007 : CH04_Common
{
    /// <summary>
    /// m_goddess, m_god, m_iris and m_verse are each loaded twice: once in SetStartData, and again
    /// in MapJump_00 after the first instances are released. SetEndEvent therefore releases the
    /// second set.
    /// </summary>
    BlgCharController m_goddess;
    BlgCharController m_god;
    BlgCharController m_iris;
    BlgCharController m_verse;
    BlgCharController m_heruba;
    BlgCharController m_silva;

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
        SB_LoadEventMapData(13, () =>
        {
            m_goddess = SB_LoadChara(29, true);
            SB_SetChara(m_goddess, new Vector2(9f, 11f), 0);

            m_god = SB_LoadChara(28, true);
            SB_SetChara(m_god, new Vector2(10f, 10f), 90);

            m_iris = SB_LoadChara(13, true);
            SB_SetChara(m_iris, new Vector2(8f, 9f), 180);

            m_verse = SB_LoadChara(18, true);
            SB_SetChara(m_verse, new Vector2(8f, 10f), 270);

            SB_SetChara(m_player, new Vector2(9f, 9f), 180);

            SB_SetEventCamera(true, new Vector2(9f, 11f), true, true, true);

            SB_PlayBgm(15);
        });
    }

    /// <summary>
    /// イベントの動作
    /// </summary>
    void SetEventAct()
    {
        SetScriptAction(FadeIn);

        //導入
        SetScriptAction(Action_00);
        SetScriptAction(Talk_00);

        // MapJump_00 sits between this fade and the next FadeIn, so its releases and loading
        // happen while the screen is faded out.
        SetScriptAction(SB_FadeOutMapChange);

        SetScriptAction(MapJump_00);

        SetScriptAction(FadeIn);

        SetScriptAction(Action_10);
        SetScriptAction(WaitTime_005);
        SetScriptAction(Action_11);
        SetScriptAction(WaitTime_01);
        SetScriptAction(Action_12);
        SetScriptAction(WaitTime_03);
        SetScriptAction(Talk_10);

        SetScriptAction(Action_20);
        SetScriptAction(WaitTime_03);
        SetScriptAction(Action_21);
        SetScriptAction(Talk_20);

        SetScriptAction(Action_30);
        SetScriptAction(Talk_30);

        SetScriptAction(SB_FadeOutEv);

        SetScriptAction(SetEndEvent);

        SetScriptAction(FadeIn);
    }

    void Action_00()
    {

    }

    /// <summary>
    /// 女神が喋る
    /// </summary>
    void Talk_00()
    {
        SetEvenTable(244);
    }

    /// <summary>
    /// マップに移動
    /// </summary>
    void MapJump_00()
    {
        //キャラデータ削除
        m_goddess.Release();
        // These releases must come before the fields are reassigned in the load callback below.
        // After that point these handles no longer reach the map-13 instances.
        m_god.Release();
        m_iris.Release();
        // Flag 178 is cleared right after this and set again in SetEndEvent, so it stays off while
        // the map-6 part plays.
        m_verse.Release();

        //月光増幅装置起動クエストに
        EventManager.GetInstance().ResetFlag(178);

        //月光増幅装置へ
        SB_LoadEventMapData(6, () =>
        {
            m_heruba = SB_LoadChara(31, true);
            SB_SetChara(m_heruba, new Vector2(21.5f, 28f), 0);
            // m_heruba and m_silva stand at 21.5 and 21.0 on x and stay hidden until Action_30
            // warps both in.
            SB_SetHide(m_heruba, true, true);

            m_silva = SB_LoadChara(35, true);
            SB_SetChara(m_silva, new Vector2(21.0f, 28f), 0);
            SB_SetHide(m_silva, true, true);

            m_goddess = SB_LoadChara(29, true);
            SB_SetChara(m_goddess, new Vector2(23, 27), 90);

            m_god = SB_LoadChara(28, true);
            SB_SetChara(m_god, new Vector2(23, 26), 90);

            m_verse = SB_LoadChara(18, true);
            SB_SetChara(m_verse, new Vector2(20f, 26.5f), 270);

            m_iris = SB_LoadChara(13, true);
            SB_SetChara(m_iris, new Vector2(21f,25f), 180);

            SB_SetChara(m_player, new Vector2(22f, 25f), 180);

            SB_SetEventCamera(true, new Vector2(22f, 27f), true, true, true);

            SB_PlayBgm(12);
        });
    }

    /// <summary>
    /// プレイヤーが警戒
    /// </summary>
    void Action_10()
    {
        SB_CharaCtrl_MOTION(m_player, 63, false);
    }

    /// <summary>
    /// Zipの持つライトが光だす
    /// </summary>
    void Action_11()
    {
        SB_PlaySe(142);
        // The effect plays at (21.5, 26.5), between the hidden pair and the others. Action_20
        // plays effect 89 at the same spot.
        SB_SetMapEffect(21.5f, 26.5f, 44, -0.5f);
    }

    /// <summary>
    /// 月光増幅装置に穴が空く
    /// </summary>
    void Action_12()
    {
        // The map object at (20, 29) is hidden, and object 38 is created at the same position to
        // take its place.
        SB_SetMapObjHide(20, 29);
        SB_CreateMapObj(20, 29, 38, true);
    }

    /// <summary>
    /// 女神が喋る
    /// </summary>
    void Talk_10()
    {
        SetEvenTable(258);
    }

    /// <summary>
    /// 女神達が驚く
    /// </summary>
    void Action_20()
    {
        SB_CharaCtrl_NPC_MOTION(m_god, 12, false);
        SB_CharaCtrl_NPC_MOTION(m_goddess, 11, false);
        SB_CharaCtrl_NPC_MOTION(m_iris, 12, false);
        SB_CharaCtrl_NPC_MOTION(m_verse, 12, false);
        // This effect shares the position used in Action_11, and it plays while the four
        // characters start their motions.
        SB_SetMapEffect(21.5f, 26.5f, 89, -0.5f);
    }

    /// <summary>
    /// 神が下がる
    /// </summary>
    void Action_21()
    {
        SB_CharaCtrl_STAY(m_god, true);
        SB_CharaCtrl_STAY(m_goddess, false);
        SB_CharaCtrl_STAY(m_player, false);
    }

    /// <summary>
    /// 女神が喋る
    /// </summary>
    void Talk_20()
    {
        SetEvenTable(264);
    }

    /// <summary>
    /// 女神憑依
    /// </summary>
    void Action_30()
    {
        SB_CharaCtrl_WARP_CORO(m_heruba, true);
        // Both hidden characters from MapJump_00 appear in the same step.
        SB_CharaCtrl_WARP_CORO(m_silva, true);
    }

    /// <summary>
    /// 女神が喋る
    /// </summary>
    void Talk_30()
    {
        SetEvenTable(269);
    }

    /// <summary>
    /// 終わりのイベント
    /// </summary>
    void SetEndEvent()
    {
        m_goddess.Release();
        m_god.Release();
        m_iris.Release();
        m_verse.Release();
        m_heruba.Release();
        m_silva.Release();

        //エンディングクエスト
        EventManager.GetInstance().SetFlag(165);

        //月光増幅装置起動クエストに
        EventManager.GetInstance().SetFlag(178);

        // Flag 178, set just above, was cleared in MapJump_00, so it is on again from here.
        EventManager.GetInstance().SetFlag(1717);

        // Item 857, received from m_doc in CH04_004 and shown as a sprite in CH04_005, is used up
        // here.
        SB_UseItem(857, 1);

        //マップをロードする
        SB_EndEventdMapData(() =>
        {
            SB_ResetEventCamera(false);
        });
    }
}
