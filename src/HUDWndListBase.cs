/*
 * Base for list windows built on a tab group: setup hands the tab types and the starting subId to
 * the group, and input, list refresh and dirty marking are passed on to it. Cancel plays the
 * cancel sound and closes with a cancel result. Hide and show fire animator triggers and stop or
 * resume input, and a flag records the hidden state so each acts only once per change.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

/// <summary>
/// リストベースクラス
/// </summary>
public class HUDWndListBase : HUDWndValueBase, HUDCtrlScrollList.IScrollListHandler
{
    /// <summary>タブ</summary>
    [SerializeField, Tooltip("タブグループ")]
    private HUDCtrlTabGroup m_tabGroup;

    /// <summary>隠している状態か</summary>
    private bool m_hide;

    /*
     * HUDWndListBase側が定義しているインターフェイス
     */

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="in_tabTypeAry">タブの順番に並んだeType配列</param>
    /// <param name="in_subId">表示させるタブのsubId</param>
    protected void setup(HUDIdTab.eType[] in_tabTypeAry, int in_subId)
    {
        /// タブグループの初期化
        m_tabGroup.setup(in_tabTypeAry);

        /// subIdを設定して、タブの初期リストを引っ張る
        m_tabGroup.setScrollListSubId(in_subId);
    }

    /*
     * IScrollListHandlerインターフェイスの実装
     */

    /// <summary>キャンセルボタン入力通知</summary>
    public virtual void OnCancelButton()
    {
        HUDManager.PlaySECancel();
        closeHUD(false, HUDRsltWnd.createCancel());
    }

    /// <summary>決定ボタン入力通知</summary>
    /// <param name="in_id">HUDId</param>
    public virtual void OnDecide(HUDId in_id)
    {
    }

    /// <summary>情報ボタン入力通知</summary>
    /// <param name="in_id">HUDId</param>
    public void OnInfo(HUDId in_id)
    {
    }

    /*
     * 共通処理
     */

    /// <summary>Hide設定</summary>
    protected void hide()
    {
        if (!m_hide)
        {
            // m_hide changes only if the animator accepts the trigger, so a rejected trigger
            // leaves input running and a later call can try again.
            if (setAnimatorTrigger("execHide"))
            {
                stopInput();
                m_hide = true;
            }
        }
    }

    /// <summary>Show設定</summary>
    protected void show()
    {
        if (m_hide)
        {
            // Mirrors hide: nothing happens unless the window is hidden, and input resumes only
            // once the show trigger is accepted.
            if (setAnimatorTrigger("execShow"))
            {
                m_hide = false;
                resumeInput(true);
            }
        }
    }

    /// <summary>リストの再取得</summary>
    /// <param name="in_onlyCurrent">現在のidのみ再取得</param>
    public void refreshList(bool in_onlyCurrent)
    {
        m_tabGroup.refreshList(in_onlyCurrent);
    }

    /// <summary>汚れフラグ</summary>
    public void setDirty()
    {
        // This window's value state and the tab group are both flagged, so neither is left stale
        // after a change.
        setValueDirty();
        m_tabGroup.setDirty();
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
    /// <param name="io_response">応答オブジェクト</param>
    protected override bool receiveInputImpl(HUDInputSwitcher.UseResponse io_response, HUDInputSwitcher.InputState in_state)
    {
        // With no tab group assigned, the window consumes no input and returns false.
        if(m_tabGroup != null)
        {
            return m_tabGroup.receiveInput(io_response,in_state);
        }
        return false;
    }
}
