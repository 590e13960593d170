/*
 * Shop confirmation dialog. setup sets the title, stores the price, sets whether select is usable
 * and marks values dirty so the next update formats the price text. rightAdjust moves the target
 * object's x to the reference object's x at start. Select closes with a selected result built from
 * 1 and the stored price.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDWndDlgItemConfirmShop : HUDWndDlgBase
{
	[SerializeField]
	[Tooltip("タイトル")]
	private Text m_textTitle;

	[SerializeField]
	[Tooltip("価格を表示するテキスト")]
	private Text m_textPrice;

	[SerializeField]
	[Tooltip("右ずらしをする時の基準点オブジェクト")]
	private RectTransform m_rtRightAdjust;

	[SerializeField]
	[Tooltip("位置ずらしの対象となるオブジェクト")]
	private RectTransform m_rtTargetAdjust;

	[SerializeField]
	[Tooltip("選択ボタン")]
	private Button m_buttonSelect;

	private int m_price;

	private bool m_rightAdjust;

	public void setup(string in_title, int in_monoPrice, bool in_selectable)
	{
		if (this.m_textTitle != null)
		{
			this.m_textTitle.text = in_title;
		}
		this.m_price = in_monoPrice;
		// setup clears the flag, so rightAdjust takes effect only when called after setup and
		// before StartImpl.
		this.m_rightAdjust = false;
		if (this.m_buttonSelect != null)
		{
			this.m_buttonSelect.interactable = in_selectable;
		}
		this.setValueDirty();
	}

	public void rightAdjust()
	{
		this.m_rightAdjust = true;
	}

	protected override void StartImpl()
	{
		base.StartImpl();
		if (this.m_rightAdjust && this.m_rtRightAdjust != null && this.m_rtTargetAdjust != null)
		{
			// Only x is copied; the target keeps its own y and z.
			this.m_rtTargetAdjust.localPosition = new Vector3(this.m_rtRightAdjust.localPosition.x, this.m_rtTargetAdjust.localPosition.y, this.m_rtTargetAdjust.localPosition.z);
		}
	}

	protected override void updateValueImpl(HUDCtrlValue in_value, bool is_dirty)
	{
		if (is_dirty)
		{
			this.m_textPrice.text = HUDIdAssetsSheet.convertValueToStringMoney(this.m_price, DBaccessor.COMMONDEF.COMMONDEF_MONEY_MAX);
		}
		base.updateValueImpl(in_value, is_dirty);
	}

	public void OnSelectButton()
	{
		base.closeHUD(false, HUDRsltWndDlgItemSelectShop.createSelected(1, this.m_price));
	}
}
