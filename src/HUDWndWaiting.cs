/*
 * A waiting dialog whose background can be turned off at setup. isHavingBG reports the flag, which
 * is true by default.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDWndWaiting : HUDWndDlgBase
{
    [SerializeField, Tooltip("背景")]
    private Image m_background = null;

	private bool m_haveBG = true;

    //----------------------

    public HUDWndWaiting()
    {
    }

	public void setup(bool in_haveBG)
	{
		m_haveBG = in_haveBG;

		// The background is only ever deactivated: passing true does not reactivate it.
		if( !in_haveBG )
		if( m_background != null )
		{
			m_background.gameObject.SetActive(false);
		}
	}

	public bool isHavingBG()
	{
		return m_haveBG;
	}

    //----------------------
}
