/*
 * Base for windows that carry a HUDCtrlValue. The control is looked up at start and refreshed once
 * with dirty set. After that it is refreshed on every update, passing the flag that setValueDirty
 * raises. Subclasses can override updateValueImpl to change how the refresh is done.
 */
using UnityEngine;
using UnityEngine.UI;

// HUDCtrlValue の更新セットがあるやつ.
[RequireComponent(typeof(HUDCtrlValue))]
public class HUDWndValueBase : HUDWndBase
{
    private HUDCtrlValue m_value;
    private bool m_valueIsDirty;

    //----------

    public HUDWndValueBase()
        : base()
    {
    }

    protected override void StartImpl()
    {
        m_value = gameObject.GetComponent<HUDCtrlValue>();

        m_valueIsDirty = true;

        updateValue();
    }

	private void updateValue()
	{
        if (isClosing())
        {
            return;
        }

		if (!isStarted())
		{
			return;
		}
		
		if( m_value == null )
		{
			return;
		}

        bool isDirty = m_valueIsDirty;

        // The flag is cleared before the refresh, so a setValueDirty made during updateValueImpl
        // is kept for the next update.
        m_valueIsDirty = false;

        updateValueImpl(m_value, isDirty);
    }

    protected virtual void updateValueImpl(HUDCtrlValue in_value, bool is_dirty)
    {
        in_value.updateItem(is_dirty);
    }

	public void setValueDirty()
	{
		m_valueIsDirty = true;
	}
	
    protected override void UpdateImpl()
    {
        updateValue();
    }
}
