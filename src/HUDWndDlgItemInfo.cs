/*
 * Item information dialog. Each setup overload stores an item, product item or shop recipe ID on
 * the ID container, clears the centering and standalone flags and marks values dirty. centering
 * and corpView set those flags afterwards, and StartImpl applies them once. Centering zeroes the
 * root's x. The standalone flag shows the background and cancel button and makes this window
 * occupy input focus. Cancel closes the dialog only in that standalone mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDWndDlgItemInfo : HUDWndDlgBase
{
	[SerializeField]
	[Tooltip("単独閲覧起動の時の裏の黒幕")]
	private HUDCtrlBackground m_background;

	[SerializeField]
	[Tooltip("単独閲覧起動の時のキャンセルボタン")]
	private Button m_cancelButton;

	[SerializeField]
	[Tooltip("センタリング時にXpositionを0にするルートオブジェクト")]
	private RectTransform m_centerBase;

	private bool m_centering;

	private bool m_corpView;

	public void setup(HUDIdItem in_id)
	{
		this.setupCore(in_id);
	}

	public void setup(HUDIdProductItem in_id)
	{
		this.setupCore(in_id);
	}

	private void setupCore(HUDId in_id)
	{
		base.gameObject.GetComponent<HUDCtrlIdContainer>().setHUDId(in_id);
		// Because flags are reset here, centering or corpView take effect only when called after
		// setup.
		this.clearVariable();
		this.setValueDirty();
	}

	public void setupRecipe(HUDIdProduct.eTraderId in_traderId, int in_shopInfoId)
	{
		this.setupCore(HUDIdProductShopInfo.create(in_traderId, in_shopInfoId));
	}

	public void centering()
	{
		this.m_centering = true;
	}

	public void corpView()
	{
		this.m_corpView = true;
	}

	protected override void StartImpl()
	{
		base.StartImpl();
		if (this.m_centering && this.m_centerBase != null)
		{
			this.m_centerBase.localPosition = new Vector3(0f, this.m_centerBase.localPosition.y, this.m_centerBase.localPosition.z);
		}
		if (this.m_corpView)
		{
			if (this.m_background != null)
			{
				this.m_background.gameObject.SetActive(true);
			}
			if (this.m_cancelButton != null)
			{
				this.m_cancelButton.gameObject.SetActive(true);
			}
			HUDManager.GetInstance().inputFocusSetOccupy(this, true);
		}
		else
		{
			if (this.m_background != null)
			{
				this.m_background.gameObject.SetActive(false);
			}
			if (this.m_cancelButton != null)
			{
				this.m_cancelButton.gameObject.SetActive(false);
			}
		}
	}

	public override void OnCancelButton()
	{
		// Outside standalone mode cancel is ignored and the dialog stays open.
		if (this.m_corpView)
		{
			base.OnCancelButton();
		}
	}

	private void clearVariable()
	{
		this.m_centering = false;
		this.m_corpView = false;
	}
}
