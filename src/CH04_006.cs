/*
 * Plays a short scene on event map 15. m_iris and the player walk in while the camera scrolls up,
 * m_java shows an emotion and changes face, and two dialogue tables run. Instead of loading a
 * field map at the end, it releases both characters and registers character 30, the one loaded as
 * m_java, in the picture book. EndEventProcess then names CH04_007 as the script to run next. The
 * sequence therefore ends on SB_FadeOutMapChange with no fade-in, and CH04_007 opens with its own
 * map-change fade.
 */
using UnityEngine;


/// <summary>
/// 正月イベント：残り８人
/// </summary>
public class CH04_006 : CH04_Common
{
    /// キャラ
    BlgCharController m_java;
    BlgCharController m_iris;

    /// <summary>
    /// 初期化
    /// </summary>
    protected override void _Start()
    {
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
        SB_LoadEventMapData(15, () =>
        {
            m_iris = SB_LoadChara(13, true);
            SB_SetChara(m_iris, new Vector2(9f, 2f), 180);
            // The walks are started inside the load callback, before FadeIn and WaitTime_01 are
            // reached in the sequence.
            SB_CharaCtrl_WALK(m_iris, new Vector2(9, 8), 2f, false);

            m_java = SB_LoadChara(30, true);
            // m_java is placed by event position 42 rather than by coordinates. It opens with face
            // 10, which Action_11 later switches to face 2.
            SB_SetCharaEventPos(m_java, 42, 0f, 0f);
            SB_CharaCtrl_ChangeFace(m_java, 10);
            SB_SetChara(m_player, new Vector2(8f, 2f), 180);
            SB_CharaCtrl_WALK(m_player, new Vector2(8, 7), 2f, false);
            SB_SetEventCamera(true, new Vector2(9f, 5f), true, true, true);
        });
    }

    /// <summary>
    /// イベントの動作
    /// </summary>
    void SetEventAct()
    {
        SetScriptAction(FadeIn);

        SetScriptAction(WaitTime_01);

        SetScriptAction(Action_00);
        SetScriptAction(Talk_00);

        SetScriptAction(Action_10);
        SetScriptAction(WaitTime_01);
        SetScriptAction(Action_11);
        SetScriptAction(WaitTime_005);
        SetScriptAction(Talk_10);

        SetScriptAction(SB_FadeOutMapChange);

        SetScriptAction(SetEndEvent);
    }

    /// <summary>
    /// 注目が集まる
    /// </summary>
    void Action_00()
    {
        SB_SetCameraScroll(new Vector2(9f, 10.5f), 1.8f, true, true);
    }

    /// <summary>
    /// サラが喋る
    /// </summary>
    void Talk_00()
    {
        SetEvenTable(228);
    }

    /// <summary>
    /// 感動
    /// </summary>
    void Action_10()
    {
        // The emotion is followed by WaitTime_01 before Action_11 changes the face, so the two do
        // not happen at once.
        SB_SetEmotion(m_java,2,true);
    }

    /// <summary>
    /// 顔差分を戻す
    /// </summary>
    void Action_11()
    {
        SB_CharaCtrl_ChangeFace(m_java, 2);
    }

    /// <summary>
    /// ジップが喋る
    /// </summary>
    void Talk_10()
    {
        SetEvenTable(230);
    }

    /// <summary>
    /// 終わりのイベント
    /// </summary>
    void SetEndEvent()
    {
        //キャラを解除
        m_java.Release();
        m_iris.Release();

        //ジップの写真登録
        SB_EntryPictureBook_Chara(30, false);
    }

    /// <summary>
    /// タウンマップショップビブへ移動
    /// </summary>
    public override void EndEventProcess()
    {
        // No map is loaded in SetEndEvent. Control passes on to CH04_007, which loads event map 13
        // itself.
        SetAfterScript("CH04_007");
    }
}
