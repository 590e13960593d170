/*
 * Announces the end of festival time, then chains to CalendarEvent_FestivalEnd as the follow-up
 * script.
 */
using UnityEngine;

/// <summary>
/// 強制イベント：タイムアップ
/// </summary>
public class CalendarEvent_FestivalTimeUp : CalendarEvent_Common
{
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CalendarEvent_FestivalTimeUp()
    {
    }

    /// <summary>
    /// イベントアクションの初期設定
    /// </summary>
    protected override void _Start()
    {
        // An arg_e of 1 marks the forced case, which moves the clock to 16:00 before the closing
        // talk. Any other value plays the talk at the current time.
        if( this.arg_e == 1)     // 強制イベント
        {
            SB_SetTime( 16, 0);
            SetScriptAction(FadeIn);    // TIPS : 時間強制変更時はフェードの前にフェードインを挟んで画面が黒現にしないといけません ：）
        }
        SetScriptAction(Talk_00);
        SetScriptAction(EndEvent);
    }

    /// <summary>
    /// 会話：大会終了
    /// </summary>
    private void Talk_00()
    {
        // 貴賓室から抜けてる可能性があるので、強制的に抜ける。
        SB_ResetHotSpringMode();
        SetEvenTable( (int)EVENT_ID.FESTIVAL_TIMEUP);
    }

    /// <summary>
    /// イベントの終了処理
    /// </summary>
    private void EndEvent()
    {
        // イベント終了後の処理
        SetAfterScript("CalendarEvent_FestivalEnd");
    }
}
