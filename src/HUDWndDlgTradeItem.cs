/*
 * Runs a dialog where the player picks how many products to make from a recipe's materials, and on
 * confirm consumes the materials and adds the products to the bag. The recipe's HUD id holds the
 * current product count. The step buttons change that count by 1, 10 or 100 depending on which
 * digit the cursor is on. Each change is first clipped to the allowed range, then written to the
 * id, then marked dirty. The value update redraws the three digit texts and the cursor highlights
 * from that id.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDWndDlgTradeItem : HUDWndDlgCraftSelectBase
{
	[SerializeField, Tooltip("生成数の100の桁テキスト")]
	private Text m_textProductCount100 = null;

	[SerializeField, Tooltip("生成数の10の桁テキスト")]
	private Text m_textProductCount10 = null;

	[SerializeField, Tooltip("生成数の1の桁テキスト")]
	private Text m_textProductCount1 = null;

	[SerializeField, Tooltip("生成出来る場合の生成数の色")]
	private Color m_colorProductableCount;

	[SerializeField, Tooltip("生成出来ない場合の生成数の色")]
	private Color m_colorInproductableCount;

	[SerializeField, Tooltip("生成数の100の桁カーソル")]
	private Image m_imageProductCount100 = null;

	[SerializeField, Tooltip("生成数の10の桁カーソル")]
	private Image m_imageProductCount10 = null;

	[SerializeField, Tooltip("生成数の1の桁カーソル")]
	private Image m_imageProductCount1 = null;

	[SerializeField, Tooltip("生成数の増減対象のカーソルの色")]
	private Color m_colorActiveNumSelected;

	[SerializeField, Tooltip("生成数の増減対象以外のカーソルの色")]
	private Color m_colorInactiveNumSelected;

	[SerializeField, Tooltip("生成後のカバン内の数字(色変え用)")]
	private Text m_textNumInBagProducted = null;

	// ================================================================================ //

	private enum eCursor
	{
		/// <summary>
		/// Each value is the step one press adds or removes, so the enum value and cursorNum agree.
		/// </summary>
		_1		= 1,
		_10		= 10,
		_100	= 100,
	}

	/// <summary>
	/// The digit that the up and down buttons act on; setup resets it to the ones digit each time
	/// the dialog opens.
	/// </summary>
	private eCursor m_cursor = eCursor._1;

	// ================================================================================ //

	private static int cursorNum(eCursor in_target)
	{
		// Returns the step size for the selected digit; an undefined enum value falls through to
		// 0.
		switch(in_target)
		{
		case eCursor._1:
			return 1;

		case eCursor._10:
			return 10;

		case eCursor._100:
			return 100;
		}

		// ERROR
		return 0;
	}
	/// <summary>
	/// Gives the position of a digit in the order ones, tens, hundreds, so moveCursor can step
	/// through the digits by index.
	/// </summary>
	private static int cursorIndex(eCursor in_target)
	{
		switch(in_target)
		{
		case eCursor._1:
			return 0;

		case eCursor._10:
			return 1;

		case eCursor._100:
			return 2;
		}

		// ERROR
		return 0;
	}

	private static eCursor cursorValue(int in_index)
	{
		// Wraps any index into 0..2 before mapping it, e.g. 3 becomes 0 and -1 becomes 2, so
		// repeated moves cycle through the three digits.
		int index = in_index;
		while (index < 0)	{ index += 3; }
		while (index > 2)	{ index -= 3; }

		switch(index)
		{
		case 0:
			return eCursor._1;

		case 1:
			return eCursor._10;

		case 2:
			return eCursor._100;
		}

		// ERROR
		return eCursor._1;
	}

	/// <summary>
	/// Steps the cursor with wrap-around, e.g. hundreds moved by +1 gives index 3, which wraps to
	/// the ones digit.
	/// </summary>
	private static eCursor moveCursor(eCursor in_current, int in_move)
	{
		return cursorValue(cursorIndex(in_current) + in_move);
	}

	// ================================================================================ //

	public void setup(HUDIdRecipeTradeItem in_recipeId, string in_selectDlgTitle)
	{
		// The recipe has to be set first, because every later lookup through getIdContainer reads
		// the id it installs.
		this.setRecipe(in_recipeId);
		m_cursor = eCursor._1;
		setTitle(UITalkWindow.GetInstance().MessageFix(MessageData.GetLocal(in_selectDlgTitle)));
	}

	public void OnDecide()
	{
		// Only acts when the materials cover the chosen count; otherwise the press does nothing,
		// not even a sound.
		if(isConsumable())
		{
			// Materials are taken out before the product is added, so the bag never holds both at
			// once.
			consumeMaterialItemByRecipeId();

			HUDIdRecipeTradeItem id = (HUDIdRecipeTradeItem)getIdContainer().getHUDId();
			int productItemInfoId = 0;
			int productItemNum = 0;
			if(id.isGenerateItemFlag())
			{
			}
			else
			{
				productItemInfoId = id.getProductItemInfoId();
				// The amount added is the product count times the yield per product, e.g. 3
				// products yielding 2 each adds 6 items.
				productItemNum = id.getCurrentProductCount() * id.getGenerationNumPerOneProduct();
				// カバンに戻す
				SystemParamManager.GetInstance().AddItem(productItemInfoId, productItemNum, true);
			}

			// The result carries the product id and the id's count back to whoever opened the
			// dialog.
			closeHUD(false, HUDRsltWndDlgTradeItem.create(productItemInfoId, id.getCount()));
			HUDManager.PlaySEDecide();
		}
	}

	// ================================================================ //

	private void updateProductNum()
	{
		HUDIdRecipeTradeItem id = (HUDIdRecipeTradeItem)getIdContainer().getHUDId();
		int currentProductCount = id.getCurrentProductCount();
		// Every visible digit and the in-bag number take one colour that shows whether the current
		// count can be made.
		Color currentColor = id.isConsumable() ? m_colorProductableCount : m_colorInproductableCount;

		if(m_textProductCount100 != null)
		{
			// Each digit is shown only when the count reaches it, so for 57 the hundreds text is
			// blank, tens shows 5 and ones shows 7.
			if(currentProductCount >= 100)
			{
				m_textProductCount100.text = ((((currentProductCount / 100) % 10)).ToString());
				m_textProductCount100.color = currentColor;
			}
			else
			{
				m_textProductCount100.text = string.Empty;
			}
		}
		if(m_textProductCount10 != null)
		{
			if(currentProductCount >= 10)
			{
				m_textProductCount10.text = ((((currentProductCount / 10) % 10)).ToString());
				m_textProductCount10.color = currentColor;
			}
			else
			{
				m_textProductCount10.text = string.Empty;
			}
		}
		if(m_textProductCount1 != null)
		{
			if(currentProductCount >= 1)
			{
				m_textProductCount1.text = (((currentProductCount / 1) % 10)).ToString();
				m_textProductCount1.color = currentColor;
			}
			else
			{
				// A count of 0 still shows a single "0" in the ones place and leaves its colour
				// unchanged.
				m_textProductCount1.text = "0";
			}
		}
		if(m_textNumInBagProducted != null)
		{
			m_textNumInBagProducted.color = currentColor;
		}
	}

	private void updateProductNumCursor()
	{
		if(m_imageProductCount100 != null)
		{
			// Only the image for the selected digit gets the active colour, so exactly one of the
			// three highlights stands out.
			m_imageProductCount100.color = (m_cursor == eCursor._100)
					? m_colorActiveNumSelected
					: m_colorInactiveNumSelected;
		}
		if(m_imageProductCount10 != null)
		{
			m_imageProductCount10.color = (m_cursor == eCursor._10)
					? m_colorActiveNumSelected
					: m_colorInactiveNumSelected;
		}
		if(m_imageProductCount1 != null)
		{
			m_imageProductCount1.color = (m_cursor == eCursor._1)
					? m_colorActiveNumSelected
					: m_colorInactiveNumSelected;
		}
	}

	// 減少時（負）は1個以上になるように、増加時（正）は所持アイテムで生産できる数に収まるようにする
	private int getClipedProductAdjustValue(int in_value)
	{
		HUDIdRecipeTradeItem id = (HUDIdRecipeTradeItem)getIdContainer().getHUDId();
		int generationNumPerOneProduct = id.getGenerationNumPerOneProduct();
		int currentProductCount = id.getCurrentProductCount();
		// A decrease is trimmed so the count never drops below 1, e.g. count 5 with step -10
		// returns -4 and lands on 1.
		if(in_value < 0)
		{
			if(currentProductCount + in_value >= 1)
			{
				return in_value;
			}
			if(currentProductCount > 1)
			{
				// When the count is already 1 this is skipped and 0 is returned, which the caller
				// treats as a rejected press.
				return 1 - currentProductCount;
			}
		}
		else
		{
			// 製品となるアイテムのカバン内の容量(数え上げ)の方が優先度が高い
			//  実際にはミスるはずないけど、表示上はおかしくなるから...
			int productInBagCapacity = HUDIdItemInBag.getCapacityInBag(id.getProductItemInfoId(), generationNumPerOneProduct);
			// Bag space for the product limits an increase; if space is already below what the
			// current count needs, 0 is returned.
			if(productInBagCapacity >= currentProductCount * generationNumPerOneProduct)
			{
				// Converts the spare bag space into whole products, e.g. space 30, yield 2 and
				// count 10 leave (30-20)/2 = 5, so a +10 step is cut to +5.
				int productCapacity = (productInBagCapacity - currentProductCount * generationNumPerOneProduct) / generationNumPerOneProduct;
				if(productCapacity > in_value)
				{
					return in_value;
				}
				else
				{
					return productCapacity;
				}
			}
		}

		return 0;
	}

	protected override void updateValueImpl(HUDCtrlValue in_value, bool is_dirty)
	{
		// The digits and cursor are redrawn only on frames where a change was flagged with
		// setValueDirty.
		if(is_dirty)
		{
			this.updateProductNum();
			this.updateProductNumCursor();
		}

		base.updateValueImpl(in_value, is_dirty);
	}

	public void OnGenerateCountUp()
	{
		// 任意の数値分増える
		int adjustValue = cursorNum(m_cursor);
		// 実際に変更する値を調べる
		adjustValue = this.getClipedProductAdjustValue(adjustValue);
		// A clipped step of 0 means the count cannot move in that direction, so the alert sound
		// plays and nothing changes.
		if(adjustValue != 0)
		{
			HUDIdRecipeTradeItem id = (HUDIdRecipeTradeItem)getIdContainer().getHUDId();
			int currentProductCount = id.getCurrentProductCount();

			id.setCurrentProductCount(currentProductCount + adjustValue);
			this.setValueDirty();
			HUDManager.PlaySESelect();
		}
		else
		{
			HUDManager.PlaySEAlert();
		}
	}
	public void OnGenerateCountDown()
	{
		// 任意の数値分減る
		int adjustValue = (-cursorNum(m_cursor));
		// 実際に変更する値を調べる
		adjustValue = this.getClipedProductAdjustValue(adjustValue);
		// Same flow as the count-up handler, with the step negated so the clip keeps the count at
		// 1 or above.
		if(adjustValue != 0)
		{
			HUDIdRecipeTradeItem id = (HUDIdRecipeTradeItem)getIdContainer().getHUDId();
			int currentProductCount = id.getCurrentProductCount();

			id.setCurrentProductCount(currentProductCount + adjustValue);
			this.setValueDirty();
			HUDManager.PlaySESelect();
		}
		else
		{
			HUDManager.PlaySEAlert();
		}
	}

	public void OnChangeRangeButton()
	{
		// The on-screen range button always moves toward larger digits and wraps from hundreds
		// back to ones.
		m_cursor = moveCursor(m_cursor, 1);
		HUDManager.PlaySESelect();
		setValueDirty();

	}

	protected override bool receiveInputFocusedDecide(HUDInputSwitcher.UseResponse io_response, HUDInputSwitcher.InputState in_state)
	{
		// TabLeft moves the cursor toward larger digits and TabRight toward smaller ones; both
		// react to repeat, so holding a button keeps stepping.
		if(in_state.getButtonState(InputController.ButtonType.TabLeft).m_repeat)
		{
			io_response.useButton(InputController.ButtonType.TabLeft);
			m_cursor = moveCursor(m_cursor, 1);
			setValueDirty();
			HUDManager.PlaySESelect();
			return true;
		}
		else if(in_state.getButtonState(InputController.ButtonType.TabRight).m_repeat)
		{
			io_response.useButton(InputController.ButtonType.TabRight);
			m_cursor = moveCursor(m_cursor, -1);
			setValueDirty();
			HUDManager.PlaySESelect();
			return true;
		}
		else
		{
			return base.receiveInputFocusedDecide(io_response, in_state);
		}
	}

}
