/*
 * Lets the player choose a count by stepping it with the Up and Down keys or buttons. setupNum
 * stores the range and marks the value dirty, so updateValueImpl redraws the number text. Decide
 * passes the subclass' createResult to OnDecide. Subclasses must call setupNum before use and
 * supply createResult.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the count dialogs: Up and Down (or their buttons) change the count by the step
/// within min..max (beyond it only alerts), decide closes with the subclass' result.
/// </summary>
public abstract class HUDWndDlgItemSelectNum : HUDWndDlgBase
{
    [SerializeField, Tooltip("個数")]
    private Text m_textNum = null;

    protected int m_num;
    private int m_min;
    private int m_max;
    private int m_step;

    protected void setupNum(int in_init, int in_min, int in_max, int in_step)
    {
        m_num = in_init;
        m_min = in_min;
        m_max = in_max;
        m_step = in_step;
        setValueDirty();
    }

    protected abstract HUDRsltWnd createResult();

    protected override void updateValueImpl(HUDCtrlValue in_value, bool is_dirty)
    {
        if (is_dirty)
        {
            m_textNum.text = m_num.ToString();
        }
        base.updateValueImpl(in_value, is_dirty);
    }

    public void OnUpButton()
    {
        addNum(m_step);
    }

    public void OnDownButton()
    {
        addNum(-m_step);
    }

    private void addNum(int in_add)
    {
        // The sum is checked before m_num changes, so a step that would pass a bound is refused
        // whole, not clamped: with min 0, max 5, step 2 and m_num 4, Up alerts and 4 stays.
        if (m_num + in_add < m_min || m_num + in_add > m_max)
        {
            HUDManager.PlaySEAlert();
            return;
        }
        m_num += in_add;
        HUDManager.PlaySESelect();
        setValueDirty();
    }

    public void OnDecideButton()
    {
        OnDecide(createResult(), true);
    }

    protected override bool enableReceiveInputImpl()
    {
        return true;
    }

    protected override bool receiveInputImpl(HUDInputSwitcher.UseResponse io_response, HUDInputSwitcher.InputState in_state)
    {
        foreach (InputController.ButtonType button in new InputController.ButtonType[] { InputController.ButtonType.Up, InputController.ButtonType.Down })
        {
            // m_repeat is set on the press frame and at intervals while the key is held, so
            // holding steps again. Up is tried first, so only Up applies when both repeat.
            if (in_state.getButtonState(button).m_repeat)
            {
                io_response.useButton(button);
                addNum(button == InputController.ButtonType.Up ? m_step : -m_step);
                return true;
            }
        }
        return false;
    }
}
