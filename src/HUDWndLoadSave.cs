/*
 * Window with save, load, return-to-title and cancel buttons. setup decides once whether saving is
 * allowed and sets the save button's interactable state to match. Save and load each stop input
 * and open the shared save/load select dialog in the matching mode, then resume input when it
 * reports back. A decided save closes this window with the dialog's result, and a load that ends
 * in shutdown closes it with that result. Returning to title asks a yes/no question and, on yes,
 * fades screen and music, stops all sound effects and loads the MainMenu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

/// <summary>
/// ロードセーブウィンドウ
/// </summary>
public class HUDWndLoadSave : HUDWndValueBase
{
    /// <summary>セーブボタン</summary>
    [SerializeField, Tooltip("セーブボタン")]
    private Button m_buttonSave;

    /// <summary>セーブを行ってもいいかどうか</summary>
    private bool m_enableSave = true;

    /// <summary>
    /// セーブを行ってもいいかの判定処理
    /// </summary>
    /// <returns>trueでOK</returns>
    public delegate bool DIEnableSaveDelegate();

    /*
     * MonoBehaviourの実装
     */

    /// <summary>初期生成時に呼ばれる</summary>
    protected override void StartImpl()
    {
        base.StartImpl();
    }

    /*
     * HUDWndLoadSaveが外部に公開しているインターフェイス
     */

    /// <summary>初期化</summary>
    /// <param name="in_enableSave">セーブOKかどうかの判定処理</param>
    public void setup( DIEnableSaveDelegate in_enableSave )
    {
        // A null delegate counts as allowed. Otherwise it is called once here, so later changes in
        // its answer are not seen until setup runs again.
        m_enableSave = object.ReferenceEquals( in_enableSave, null ) || in_enableSave();
        m_buttonSave.interactable = m_enableSave;
    }

    /*
     * HUDWndLoadSaveが外部に公開しているボタン処理
     */

    /// <summary>セーブボタンが押下されたときの処理</summary>
    public void OnSaveButton()
    {
        // When saving is refused, the alert sound plays, no dialog opens and input is left
        // running.
        if ( m_enableSave )
        {
            stopInput();

            //セーブ状態でロードセーブ選択ダイアをオープン
            HUDManager.GetInstance().dlgSaveLoadSelectActive( true, OnSaveDone );
        }
        else
        {
            HUDManager.PlaySEAlert();
        }
    }

    /// <summary>[ 終了通知 セーブロード選択ダイアログ(セーブ) ]</summary>
    /// <param name="in_result">結果通知</param>
    private void OnSaveDone( HUDRsltWnd in_result )
    {
        // Input resumes before the status test, so a cancelled dialog leaves this window usable;
        // only decide closes it.
        resumeInput(true);

        if (in_result.m_finishStatus == HUDRsltWnd.eFinishStatus.decide)
        {
            //戻り値をそのまま使用してHUDを閉じる
            closeHUD(false, in_result);
        }
    }

    /// <summary>ロードボタンが押下されたときの処理</summary>
    public void OnLoadButton()
    {
        stopInput();

        //ロード状態でロードセーブ選択ダイアをオープン
        HUDManager.GetInstance().dlgSaveLoadSelectActive( false, OnLoadDone );
    }

    /// <summary>[ 終了通知 セーブロード選択ダイアログ(ロード) ]</summary>
    /// <param name="in_result">結果通知</param>
    private void OnLoadDone( HUDRsltWnd in_result )
    {
        resumeInput(true);

        // Only shutdown closes the window here, and the main menu's OnLoadSaveExit tests for the
        // same status.
        if ( in_result.m_finishStatus == HUDRsltWnd.eFinishStatus.shutdown )
        {
            //戻り値をそのまま使用して閉じる
            closeHUD(true, in_result);
        }
    }

    /// <summary>タイトルボタンが押下されたときの処理</summary>
    public void OnTitleButton()
    {
        string[] messages = new string[] { "MakePC_BUCK_TITLE" };
        HUDManager.GetInstance().dlgWinLActive(HUDWndDlgWinL.eMode.yesNoDefNo, messages, titleQCB);
    }

    /// <summary>[ 終了通知 タイトルへ戻る確認ダイアログ ]</summary>
    /// <param name="in_result">結果通知</param>
    private void titleQCB(HUDRsltWnd in_result)
    {
        if (in_result.m_finishStatus == HUDRsltWnd.eFinishStatus.decide)
        {
            HUDRsltWndDlgWinL dlgResult = (HUDRsltWndDlgWinL) in_result;
            if (dlgResult.m_selected == HUDRsltWndDlgWinL.eSelected.yes)
            {
                // StartGame is handed to the fade as its callback, so the scene load follows the
                // 0.3 second fade, and the music fades over the same time.
                ScreenFadeMask.GetInstance().FadeOut(0.3f, StartGame, true);
                BgmManager.GetInstance().SetFadeOut(0.3f, null);
                SeManager.GetInstance().StopAll();
            }
        }
    }

    /// <summary>シーンロード</summary>
    private void StartGame()
    {
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync( "MainMenu" );
    }

    /// <summary>キャンセルボタンが押下されたときの処理</summary>
    public void OnCancelButton()
    {
        closeHUD( false, HUDRsltWnd.createCancel() );

        //SE
        HUDManager.PlaySECancel();
    }
}
