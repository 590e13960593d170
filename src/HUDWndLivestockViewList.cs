/*
 * Shows a scrollable livestock list through a launcher control, filtered by mode to all animals,
 * birds only, or every animal but birds. Picking an entry stops this window's input and opens the
 * animal info view for that animal through HUDManager, and the view's exit callback resumes input.
 * Cancel closes with a cancel result and plays the cancel sound, and all input is forwarded to the
 * launcher.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

/// <summary>
/// 家畜所見リスト
/// </summary>
public class HUDWndLivestockViewList : HUDWndValueBase, HUDCtrlScrollList.IScrollListHandler
{
    /// <summary>モード</summary>
    public enum eMode
    {
        ///全てを表示
        All,
        ///鳥のみ
        birdOnly,
        ///鳥を除く
        ignoreBird
    }

    /// <summary>ボタンを表示するXボタンのコントロール</summary>
    [SerializeField, Tooltip("表示するCtrlScrollListLauncher")]
    private HUDCtrlScrollListLauncher m_ctrlScrollListLauncher;

    /*
     * HUDWndLivestockViewList側が外部に公開しているインターフェイス
     */

    /// <summary>初期化</summary>
    /// <param name="in_mode">表示対象</param>
    public void setup(eMode in_mode)
    {
        // With no launcher assigned, setup does nothing, and a mode outside the three cases also
        // leaves the list unset; every case passes subId 0.
        if (m_ctrlScrollListLauncher != null)
        {
            switch (in_mode)
            {
                case eMode.All:
                    {
                        m_ctrlScrollListLauncher.setList(HUDCtrlScrollList.eListType.livestock, 0);
                        break;
                    }
                case eMode.birdOnly:
                    {
                        m_ctrlScrollListLauncher.setList(HUDCtrlScrollList.eListType.livestockBirdOnly, 0);
                        break;
                    }
                case eMode.ignoreBird:
                    {
                        m_ctrlScrollListLauncher.setList(HUDCtrlScrollList.eListType.livestockIgnoreBird, 0);
                        break;
                    }
            }
        }
    }

    /*
     * IScrollListHandlerインターフェイスの実装
     */

    /// <summary>キャンセルボタン入力通知</summary>
    public void OnCancelButton()
    {
        //閉じる：キャンセル通知
        closeHUD(false, HUDRsltWnd.createCancel());

        //SE
        HUDManager.PlaySECancel();
    }

    /// <summary>決定ボタン入力通知</summary>
    /// <param name="in_id">HUDId</param>
    public void OnDecide(HUDId in_id)
    {
        // Entries whose id is not an HUDIdCharaLivestock are ignored. ReferenceEquals tests the
        // reference itself and bypasses any == overload.
        HUDIdCharaLivestock livestockId = in_id as HUDIdCharaLivestock;
        if (!object.ReferenceEquals(livestockId, null))
        {
            // Input stays stopped while the info view is open and comes back only through
            // OnAnimalInfoExit.
            stopInput();
            HUDManager hudManager = HUDManager.GetInstance();
            hudManager.animalInfoActive(livestockId, OnAnimalInfoExit);
            // The view is activated first with the animal and the exit callback, and the centering
            // and view calls follow on the now-active view.
            hudManager.animalInfoCentering();
            hudManager.animalInfoCorpView();
        }
    }

    /// <summary>説明ボタン入力通知</summary>
    /// <param name="in_id">HUDId</param>
    public void OnInfo(HUDId in_id)
    {
    }

    /*
     * HUDWndBaseインターフェイスの実装
     */
    
    /// <summary>入力有効</summary>
    protected override bool enableReceiveInputImpl()
    {
        return true;
    }

    /// <summary>入力処理</summary>
    /// <param name="response">応答オブジェクト</param>
    protected override bool receiveInputImpl(HUDInputSwitcher.UseResponse response, HUDInputSwitcher.InputState in_state)
    {
        if (m_ctrlScrollListLauncher != null)
        {
            return m_ctrlScrollListLauncher.receiveInput(response, in_state);
        }
        return false;
    }

    /*
     * HUDWndLivestockViewList側が定義しているインターフェイス
     */

    /// <summary>[ 終了通知 家畜所見ダイアログ ]</summary>
    private void OnAnimalInfoExit(HUDRsltWnd in_result)
    {
        // Every finish status resumes input; the result itself is not inspected.
        resumeInput(true);
    }
}
