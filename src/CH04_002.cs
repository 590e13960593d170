/*
 * Plays a short scene on event map 20 in which the player hands m_doc the item whose id arrives
 * through arg_c, one dialogue table runs, and the scene ends on map 3. At the end it uses up that
 * item plus fixed stacks of items 380 and 415, and sets flag 1896.
 */
using UnityEngine;

/// <summary>
/// 正月イベント：書庫の秘密
/// </summary>
public class CH04_002 : CH04_Common
{
    BlgCharController m_doc;
    /// <summary>
    /// Item id copied from arg_c in SetStartData. The same value is handed over in Action_00 and
    /// used up in SetEndEvent.
    /// </summary>
    int m_iteamId;

    /// <summary>
    /// 初期化
    /// </summary>
    protected override void _Start()
    {
        // The fade is registered before SetInitialise, so SetStartData and SetEventAct are only
        // registered once SetInitialise itself runs.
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
        m_iteamId = arg_c;

        SB_LoadEventMapData(20, () =>
        {
            m_doc = SB_LoadChara(27, true);
            SB_SetChara(m_doc, new Vector2(7.0f, 5.0f), 0);

            SB_SetChara(m_player,new Vector2(7.0f, 3.0f),180);
            SB_SetEventCamera(true, new Vector2(7.0f, 5.5f), true,true,true);
            SB_ChangeBgm(13);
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

        SetScriptAction(SB_FadeOutEvLoadMap);
        SetScriptAction(SetEndEvent);

        SetScriptAction(FadeIn);
    }

    /// <summary>
    /// カエルにアクションする
    /// </summary>
    void Action_00()
    {
        SB_PresentActionEx(m_player, m_doc, m_iteamId,1,false,24);
    }

    /// <summary>
    /// カエルが喋る
    /// </summary>
    void Talk_00()
    {
        SetEvenTable(80);
    }

    /// <summary>
    /// 終わりのイベント
    /// </summary>
    void SetEndEvent()
    {
        //アイテム使用
        SB_UseItem(m_iteamId, 1);
        // Beyond the handed item, 10 of item 380 and 2 of item 415 are consumed. Flag 1896, set
        // below, is cleared again at the end of CH04_004.
        SB_UseItem(380, 10);
        SB_UseItem(415, 2);

        //カエル削除
        m_doc.Release();

        //次に会う人数に
        EventManager.GetInstance().SetFlag(1896);

        //マップをロードする
        SB_EndEventdMapData(3, () =>
        {
            SB_SetChara(m_player, new Vector2(5, 51), 0);
            SB_ResetEventCamera(false);
        });
    }
}
