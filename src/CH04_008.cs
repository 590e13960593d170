/*
 * Plays the gathering scene on event map 13. Eleven characters are loaded, six of them hidden, and
 * three items are laid out as map sprites. m_goddess plays motions 11 and 13 with three effects
 * and a sound whose handle is kept in m_nSe, and the sprites are hidden. m_bibi is then positioned
 * and warped in, followed by five more hidden characters. The end uses up the three items,
 * releases every character and sprite, sets flag 1909, clears flag 1900 set by CH04_005, and
 * registers character 37 in the picture book.
 */
using UnityEngine;

/// <summary>
/// 正月イベント：女神17人
/// </summary>
public class CH04_008 : CH04_Common
{
    //女神
    BlgCharController m_goddess;
    BlgCharController m_heruba;
    BlgCharController m_apis;
    BlgCharController m_ross;
    BlgCharController m_ed;
    BlgCharController m_silva;
    BlgCharController m_terra;
    BlgCharController m_bibi;
    BlgCharController m_god;
    BlgCharController m_verse;
    BlgCharController m_iris;

    //三日仙花
    BlgSprite m_iteam1;
    BlgSprite m_iteam2;
    BlgSprite m_iteam3;

    //SE
    int m_nSe;

    /// <summary>
    /// 初期化
    /// </summary>
    protected override void _Start()
    {
        // Opens with a plain FadeOut, as CH04_005 and CH04_006 do, not with a map-change fade.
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
            SB_SetChara(m_goddess, new Vector2(9f, 11.5f), 0);

            m_apis = SB_LoadChara(32, true);
            SB_SetChara(m_apis, new Vector2(10.5f, 12f), 0);
            SB_SetHide(m_apis, true, true);

            m_ross = SB_LoadChara(33, true);
            SB_SetChara(m_ross, new Vector2(11f, 11.5f), 0);
            SB_SetHide(m_ross, true, true);

            m_ed = SB_LoadChara(34, true);
            SB_SetChara(m_ed, new Vector2(7.5f, 12f), 0);
            SB_SetHide(m_ed, true, true);

            m_silva = SB_LoadChara(35, true);
            SB_SetChara(m_silva, new Vector2(7f, 11.5f), 0);
            SB_SetHide(m_silva, true, true);

            m_terra = SB_LoadChara(36, true);
            SB_SetChara(m_terra, new Vector2(6.5f, 11f), 0);
            SB_SetHide(m_terra, true, true);

            m_bibi = SB_LoadChara(37, true);
            // m_bibi gets no position here. Action_15 places it at (9, 10.2), the spot of
            // m_iteam2's sprite, just before warping it in.
            SB_SetHide(m_bibi, true, true);

            m_heruba = SB_LoadChara(31, true);
            SB_SetChara(m_heruba, new Vector2(10.5f, 9.5f), 90);

            m_god = SB_LoadChara(28, true);
            SB_SetChara(m_god, new Vector2(10.5f, 10.5f), 90);

            m_verse = SB_LoadChara(18, true);
            SB_SetChara(m_verse, new Vector2(7.5f, 10f), 270);

            m_iris = SB_LoadChara(13, true);
            SB_SetChara(m_iris, new Vector2(9.5f, 8f), 180);

            SB_SetChara(m_player, new Vector2(8.5f, 8f), 180);

            // Each sprite shows an item whose id is consumed in SetEndEvent: m_iteam1 is 348,
            // m_iteam2 is 433 and m_iteam3 is 185.
            m_iteam1 = SB_CreateMapSpriteItem(348, new Vector2(9.5f, 10.0f), 0.3f, 0f);
            m_iteam2 = SB_CreateMapSpriteItem(433, new Vector2(9.0f, 10.2f), 0.3f, 0f);
            m_iteam3 = SB_CreateMapSpriteItem(185, new Vector2(8.5f, 10.0f), 0.3f, 0f);

            SB_SetEventCamera(true, new Vector2(9f, 11f), true, true, true);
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

        SetScriptAction(Action_10);
        SetScriptAction(WaitTime_005);
        SetScriptAction(Action_11);
        SetScriptAction(WaitTime_02);
        SetScriptAction(Action_12);
        SetScriptAction(WaitTime_01);
        // The sprites are hidden after the effect of Action_12, and m_bibi appears in Action_15
        // only once they are gone.
        SetScriptAction(Action_13);
        SetScriptAction(WaitTime_01);
        SetScriptAction(Action_14);
        SetScriptAction(Action_15);
        SetScriptAction(Talk_10);

        SetScriptAction(Action_20);
        SetScriptAction(Talk_20);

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
        SetEvenTable(281);
    }

    /// <summary>
    /// 女神がサラッと現れる
    /// </summary>
    void Action_10()
    {
        SB_CharaCtrl_NPC_MOTION(m_goddess, 11, true);
        SB_SetMapEffect(9.0f, 11.0f, 85, -0.5f);
        // The handle is kept so that Action_14 can fade out this sound after the sprites are
        // hidden.
        m_nSe = SB_PlaySe(83);
    }

    /// <summary>
    /// 女神がサラッと現れる
    /// </summary>
    void Action_11()
    {
        // This effect sits one unit below the first, at (9, 10), on the row where the item sprites
        // lie.
        SB_SetMapEffect(9.0f, 10.0f, 86, -0.5f);
    }

    /// <summary>
    /// 渡す
    /// </summary>
    void Action_12()
    {
        SB_PlaySe(100);
        SB_SetMapEffect(9.0f, 11.0f, 87, -3.0f);
    }

    /// <summary>
    /// 渡す
    /// </summary>
    void Action_13()
    {
        // The sprites are only hidden here. They are freed by SB_ReleaseMapSprite in SetEndEvent.
        SB_HideMapSprite(m_iteam1,true, false,0.6f);
        SB_HideMapSprite(m_iteam2, true, false, 0.6f);
        SB_HideMapSprite(m_iteam3, true, false, 0.6f);
    }

    /// <summary>
    /// 女神が下がる
    /// </summary>
    void Action_14()
    {
        SB_FadeOutSe(m_nSe, 1.0f);
        SB_CharaCtrl_NPC_MOTION(m_goddess, 13, true);
    }

    void Action_15()
    {
        // (9, 10.2) is where m_iteam2 was placed. m_bibi had no position until now.
        SB_SetChara(m_bibi, new Vector2(9f, 10.2f), 0);
        SB_CharaCtrl_WARP_CORO(m_bibi, true);
        SB_CharaCtrl_STAY(m_goddess, false);
        
    }

    /// <summary>
    /// 女神が喋る
    /// </summary>
    void Talk_10()
    {
        SetEvenTable(286);
    }

    /// <summary>
    /// 女神が集合する
    /// </summary>
    void Action_20()
    {
        // The five characters hidden in SetStartData appear together. m_heruba, m_god, m_verse and
        // m_iris were visible from the start.
        SB_CharaCtrl_WARP_CORO(m_apis, true);
        SB_CharaCtrl_WARP_CORO(m_ross, true);
        SB_CharaCtrl_WARP_CORO(m_ed, true);
        SB_CharaCtrl_WARP_CORO(m_silva, true);
        SB_CharaCtrl_WARP_CORO(m_terra, true);
    }

    /// <summary>
    /// 女神が喋る
    /// </summary>
    void Talk_20()
    {
        SetEvenTable(288);
    }

    /// <summary>
    /// 終わりのイベント
    /// </summary>
    void SetEndEvent()
    {
        //アイテムを削除
        SB_UseItem(348, 1);
        // Together with item 348 above, these are the three item ids shown as sprites m_iteam1 to
        // m_iteam3.
        SB_UseItem(433, 1);
        SB_UseItem(185, 1);

        //キャラを解除
        m_goddess.Release();
        // All eleven characters loaded in SetStartData are released, including m_bibi, which only
        // became visible in Action_15.
        m_heruba.Release();
        m_apis.Release();
        m_ross.Release();
        m_ed.Release();
        m_silva.Release();
        m_terra.Release();
        m_bibi.Release();
        m_god.Release();
        m_verse.Release();
        m_iris.Release();

        //アイテムの削除
        SB_ReleaseMapSprite(m_iteam1);
        SB_ReleaseMapSprite(m_iteam2);
        SB_ReleaseMapSprite(m_iteam3);

        //クエスト
        EventManager.GetInstance().SetFlag(1909);

        //残り０人に
        EventManager.GetInstance().ResetFlag(1900);

        //ビビの写真登録
        SB_EntryPictureBook_Chara(37, false);

        // As in CH04_004 and CH04_007, no map id is passed, and the callback only resets the event
        // camera.
        SB_EndEventdMapData(() =>
        {
            SB_ResetEventCamera(false);
        });
    }
}
