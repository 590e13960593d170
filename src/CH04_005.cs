/*
 * Plays the ring scene on event map 13 with six characters, two of them (m_heruba and m_ed) loaded
 * hidden for later entrances. The camera scrolls, and item 857 is placed as a map sprite.
 * m_goddess then plays motions 11, 12 and 13 under an effect and a sound whose handle is kept in
 * m_nSe. Next, m_iris runs in, everyone turns toward her, and the hidden characters warp in and
 * speak. The end releases every character and the sprite, sets flag 1884 and flags 1900 and 1903
 * to 1908, and places the player on map 3.
 */
using UnityEngine;

/// <summary>
/// 正月イベント：女神達9人
/// </summary>
public class CH04_005 : CH04_Common
{
    ///ショットキャラ
    BlgCharController m_goddess;
    BlgCharController m_god;
    BlgCharController m_iris;
    BlgCharController m_verse;
    BlgCharController m_heruba;
    BlgCharController m_ed;
    /// <summary>
    /// Sprite for item 857, created in Action_20 and released in SetEndEvent.
    /// </summary>
    BlgSprite m_iteam;
    /// <summary>
    /// Sound handle returned by SB_PlaySe in Action_22. Action_23 fades out that same sound, so
    /// Action_22 must run first.
    /// </summary>
    int m_nSe;

    /// <summary>
    /// 初期化
    /// </summary>
    protected override void _Start()
    {
        // Opens with a plain FadeOut rather than the SB_FadeOutMapChange used by CH04_002 to
        // CH04_004.
        SetScriptAction(FadeOut);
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
            SB_SetChara(m_god, new Vector2(10.5f, 10f), 90);

            m_heruba = SB_LoadChara(31, true);
            SB_SetChara(m_heruba, new Vector2(8f, 12f), 0);
            // m_heruba and m_ed stay hidden until Action_40 and Action_50 warp them in.
            SB_SetHide(m_heruba, true, true);

            m_ed = SB_LoadChara(34, true);
            SB_SetChara(m_ed, new Vector2(10f, 12f), 0);
            SB_SetHide(m_ed, true, true);

            m_iris = SB_LoadChara(13, true);
            SB_SetChara(m_iris, new Vector2(10f, 2f), 180);

            m_verse = SB_LoadChara(18, true);
            SB_SetChara(m_verse, new Vector2(7.5f, 10f), 270);

            SB_SetChara(m_player, new Vector2(8.5f, 8.5f), 180);

            SB_SetEventCamera(true, new Vector2(9f, 11f), true,true,true);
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
        SetScriptAction(Action_21);
        SetScriptAction(Action_22);
        SetScriptAction(WaitTime_04);
        SetScriptAction(Action_23);
        SetScriptAction(WaitTime_005);
        SetScriptAction(Action_24);
        SetScriptAction(Talk_20);

        SetScriptAction(Action_30);
        SetScriptAction(Action_31);
        SetScriptAction(Talk_30);

        SetScriptAction(Action_40);
        SetScriptAction(Talk_40);

        SetScriptAction(Action_50);
        SetScriptAction(Talk_50);

        SetScriptAction(SB_FadeOutEvLoadMap);

        SetScriptAction(SetEndEvent);

        SetScriptAction(FadeIn);
    }

    void Action_00()
    {

    }

    /// <summary>
    /// 神が喋る
    /// </summary>
    void Talk_00()
    {
        SetEvenTable(150);
    }

    /// <summary>
    /// リングを置く
    /// </summary>
    void Action_10()
    {
        SB_SetCameraScroll(new Vector2(9f, 4f), 0.6f, true, true);
    }

    /// <summary>
    /// イリスが喋る
    /// </summary>
    void Talk_10()
    {
        SetEvenTable(158);
    }

    /// <summary>
    /// 女神が現れる
    /// </summary>
    void Action_20()
    {
        SB_SetCameraScroll(new Vector2(9f, 10.5f), 0.6f, true, true);
        // The ring sprite appears as the camera scrolls back toward m_goddess. It uses item id
        // 857, the item m_doc hands over in CH04_004.
        m_iteam = SB_CreateMapSpriteItem(857, new Vector2(9f, 10f), 0.3f, 0f);
    }

    /// <summary>
    /// 神が構える
    /// </summary>
    void Action_21()
    {
        SB_CharaCtrl_NPC_MOTION(m_god, 12, false);
        SB_CharaCtrl_NPC_MOTION(m_verse, 12, false);
        SB_CharaCtrl_NPC_MOTION(m_goddess, 11, true);
    }

    /// <summary>
    /// 神がリングを構える
    /// </summary>
    void Action_22()
    {
        SB_SetMapEffect(9.0f, 11.0f, 85, -0.5f);
        SB_CharaCtrl_NPC_MOTION(m_goddess, 12, false);
        m_nSe = SB_PlaySe(83);
    }

    /// <summary>
    /// リングを返す
    /// </summary>
    void Action_23()
    {
        // Uses the handle stored in Action_22, so the sound started with motion 12 fades out as
        // motion 13 begins.
        SB_CharaCtrl_NPC_MOTION(m_goddess, 13, true);
        SB_FadeOutSe(m_nSe, 1.0f);
    }

    void Action_24()
    {
        SB_CharaCtrl_STAY(m_god, true);
        SB_CharaCtrl_STAY(m_goddess, false);
    }

    /// <summary>
    /// 神が喋る
    /// </summary>
    void Talk_20()
    {
        SetEvenTable(165);
    }

    /// <summary>
    /// イリスが現れる
    /// </summary>
    void Action_30()
    {
        // m_iris was placed at (10, 2) with direction 180, so she runs six units to (10, 8),
        // within the group around the player at (8.5, 8.5).
        SB_CharaCtrl_RUN(m_iris,new Vector2(10f, 8f), 6f, true);
    }

    /// <summary>
    /// 注目が集まる
    /// </summary>
    void Action_31()
    {
        // All four characters turn toward m_iris after she reaches (10, 8) in Action_30.
        SB_CharaCtrl_TURN(m_player, m_iris, 0.4f, false);
        SB_CharaCtrl_TURN(m_verse, m_iris, 0.4f, false);
        SB_CharaCtrl_TURN(m_god, m_iris, 0.4f, false);
        SB_CharaCtrl_TURN(m_goddess, m_iris, 0.4f,true);
    }

    /// <summary>
    /// 神が喋る
    /// </summary>
    void Talk_30()
    {
        SetEvenTable(175);
    }

    /// <summary>
    /// ヘルバ憑依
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
        SetEvenTable(201);
    }

    /// <summary>
    /// エドナ憑依
    /// </summary>
    void Action_50()
    {
        SB_CharaCtrl_WARP_CORO(m_ed, true);
    }

    /// <summary>
    /// エドナが喋る
    /// </summary>
    void Talk_50()
    {
        SetEvenTable(223);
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
        m_ed.Release();

        //アイテムの削除
        SB_ReleaseMapSprite(m_iteam);

        //クエスト
        EventManager.GetInstance().SetFlag(1884);

        //残り８人に
        EventManager.GetInstance().SetFlag(1900);
        // Flag 1900 is cleared again in CH04_008. Flags 1903 to 1908 are not touched by the other
        // scenes here.
        EventManager.GetInstance().SetFlag(1903);
        EventManager.GetInstance().SetFlag(1904);
        EventManager.GetInstance().SetFlag(1905);
        EventManager.GetInstance().SetFlag(1906);
        EventManager.GetInstance().SetFlag(1907);
        EventManager.GetInstance().SetFlag(1908);

        //マップをロードする
        SB_EndEventdMapData(3, () =>
        {
            // The player is placed at (24, 53) once map 3 has loaded, and the event camera is
            // reset.
            SB_SetChara(m_player, new Vector2(24, 53), 0);
            SB_ResetEventCamera(false);
        });
    }
}
