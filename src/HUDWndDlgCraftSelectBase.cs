/*
 * Shared base for crafting dialogs that show a recipe's material sets, price and decide button.
 * setRecipe stores the recipe on the ID container, resets the product count to 1 and marks values
 * dirty. The next dirty update rebuilds panels, price colour, decide state and navigation; later
 * dirty updates only refresh panels. A panel's change button opens material selection with input
 * paused, and a decided choice refreshes that panel and the decide button. Subclasses check
 * isConsumable before calling consumeMaterialItemByRecipeId, which spends the items and money.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(HUDCtrlIdContainer))]
public class HUDWndDlgCraftSelectBase : HUDWndDlgBase
{
	[SerializeField]
	[Tooltip("払えるかどうかで色を変えるテキスト")]
	private Text[] m_textPriceAry;

	[SerializeField]
	[Tooltip("払える時の金額の色")]
	private Color m_colPriceEnable;

	[SerializeField]
	[Tooltip("払えない時の金額の色")]
	private Color m_colPriceDisable;

	[SerializeField]
	[Tooltip("払う時のボタン")]
	private Button m_buttonDecide;

	[SerializeField]
	[Tooltip("払う時のボタン上で上を押した時に押したことにするボタン")]
	private Button m_buttonOnUp;

	[SerializeField]
	[Tooltip("払う時のボタン上で下を押した時に押したことにするボタン")]
	private Button m_buttonOnDown;

	[SerializeField]
	[Tooltip("生成物選択ダイアログのタイトル")]
	private Text m_textTitle;

	[SerializeField]
	[Tooltip("素材個々のパネル")]
	private HUDCtrlMaterialPanel[] m_materialPanelAry = new HUDCtrlMaterialPanel[3];

	private string m_titleMsg;

	/// <summary>
	/// Set by setRecipe and cleared after the next dirty update runs setupRecipe, so the full
	/// rebuild happens once per recipe.
	/// </summary>
	private bool m_recipeChange;

	/// <summary>
	/// Panel whose change button opened material selection, held until that selection reports back.
	/// </summary>
	private HUDCtrlMaterialPanel m_targetMaterialPanelInMaterialSetting;

	protected HUDCtrlIdContainer getIdContainer()
	{
		return base.gameObject.GetComponent<HUDCtrlIdContainer>();
	}

	protected void setRecipe(HUDIdRecipeBase in_recipe)
	{
		this.getIdContainer().setHUDId(in_recipe);
		in_recipe.setCurrentProductCount(1);
		this.m_recipeChange = true;
		this.setValueDirty();
	}

	protected override void updateValueImpl(HUDCtrlValue in_value, bool in_dirty)
	{
		if (in_dirty)
		{
			if (this.m_recipeChange)
			{
				this.setupRecipe();
				this.m_recipeChange = false;
			}
			else
			{
				this.updateMaterialList();
			}
		}
		// setTitle only stores the message; it reaches the text on the next value update, and only
		// when it differs.
		if (this.m_textTitle != null && this.m_textTitle.text != this.m_titleMsg)
		{
			this.m_textTitle.text = this.m_titleMsg;
		}
		base.updateValueImpl(in_value, in_dirty);
	}

	/// <summary>
	/// Virtual so a subclass can pass another control as the right-hand target; the default is the
	/// decide button.
	/// </summary>
	protected virtual void setupNavi(Button[] in_buttonMaterialList)
	{
		this.connectNavi(in_buttonMaterialList, this.m_buttonDecide);
	}

	protected void connectNavi(Button[] in_buttonMaterialList, Selectable in_rightSide)
	{
		if (in_buttonMaterialList != null && in_buttonMaterialList.Length > 0)
		{
			if (in_rightSide != null)
			{
				// From the right-side control, Left and Right both lead to the first material
				// button.
				in_rightSide.navigation = new Navigation
				{
					mode = Navigation.Mode.Explicit,
					selectOnDown = null,
					selectOnUp = null,
					selectOnLeft = in_buttonMaterialList[0],
					selectOnRight = in_buttonMaterialList[0]
				};
			}
			if (in_buttonMaterialList.Length == 1)
			{
				in_buttonMaterialList[0].navigation = new Navigation
				{
					mode = Navigation.Mode.Explicit,
					selectOnDown = null,
					selectOnUp = null,
					selectOnLeft = in_rightSide,
					selectOnRight = in_rightSide
				};
			}
			else
			{
				// Wrap example: with count = 3, Up from 0 goes to 2 and Down from 2 goes to 0.
				int count = in_buttonMaterialList.Length;
				for (int i = 0; i < count; i++)
				{
					in_buttonMaterialList[i].navigation = new Navigation
					{
						mode = Navigation.Mode.Explicit,
						selectOnDown = in_buttonMaterialList[(i + 1) % count],
						selectOnUp = in_buttonMaterialList[(i + (count - 1)) % count],
						selectOnLeft = in_rightSide,
						selectOnRight = in_rightSide
					};
				}
			}
			// Focus starts on the first material button; with no material buttons it falls to the
			// right-side control.
			HUDManager.GetInstance().SetFocusControl(in_buttonMaterialList[0].gameObject);
		}
		else if (in_rightSide != null)
		{
			HUDManager.GetInstance().SetFocusControl(in_rightSide.gameObject);
		}
	}

	protected bool isEnoughMoney()
	{
		HUDIdRecipeBase recipe = this.getIdContainer().getHUDId() as HUDIdRecipeBase;
		return !object.ReferenceEquals(recipe, null) && recipe.isEnoughMoney();
	}

	protected bool isConsumable()
	{
		HUDIdRecipeBase recipe = this.getIdContainer().getHUDId() as HUDIdRecipeBase;
		if (object.ReferenceEquals(recipe, null))
		{
			return false;
		}
		int productCount = recipe.getProductCount();
		// Checks run in order, so a product count of 0 returns false without asking capacity or
		// the recipe's own check.
		return productCount > 0 && this.isCraftableCapacity(productCount) && recipe.isConsumable();
	}

	protected bool isCraftableCapacity(int in_productCount)
	{
		HUDIdRecipeBase recipe = this.getIdContainer().getHUDId() as HUDIdRecipeBase;
		return !object.ReferenceEquals(recipe, null) && recipe.isCraftableCapacity(in_productCount);
	}

	protected void updatePriceTextColor()
	{
		Color color = (!this.isEnoughMoney()) ? this.m_colPriceDisable : this.m_colPriceEnable;
		for (int i = 0; i < this.m_textPriceAry.Length; i++)
		{
			if (this.m_textPriceAry[i] != null)
			{
				this.m_textPriceAry[i].color = color;
			}
		}
	}

	protected void updateDecideButton()
	{
		if (this.m_buttonDecide == null)
		{
			return;
		}
		if (this.isConsumable())
		{
			this.m_buttonDecide.interactable = true;
		}
		else
		{
			this.m_buttonDecide.interactable = false;
		}
	}

	private void setupRecipe()
	{
		HUDIdRecipeBase recipe = this.getIdContainer().getHUDId() as HUDIdRecipeBase;
		if (object.ReferenceEquals(recipe, null))
		{
			return;
		}
		List<Button> list = new List<Button>();
		// Example: 2 material sets with 3 panels gives panels 0 and 1 their sets and puts their
		// change buttons in navigation, while panel 2 is cleared.
		int materialSetNum = recipe.getMaterialSetNum();
		for (int i = 0; i < this.m_materialPanelAry.Length; i++)
		{
			HUDCtrlMaterialPanel panel = this.m_materialPanelAry[i];
			if (!(panel == null))
			{
				if (i < materialSetNum)
				{
					list.Add(panel.getMaterialChangeButton());
					panel.setMaterialSet(recipe.getMaterialSet(i));
				}
				else
				{
					panel.setMaterialSet(null);
				}
			}
		}
		this.updatePriceTextColor();
		this.updateDecideButton();
		this.setupNavi(list.ToArray());
	}

	private void updateMaterialList()
	{
		for (int i = 0; i < this.m_materialPanelAry.Length; i++)
		{
			HUDCtrlMaterialPanel panel = this.m_materialPanelAry[i];
			if (!(panel == null))
			{
				panel.updateItem();
			}
		}
	}

	public void OnChangeButton(HUDCtrlMaterialPanel in_panel)
	{
		HUDIdRecipeMaterialSet materialSet = (HUDIdRecipeMaterialSet)in_panel.GetComponent<HUDCtrlIdContainer>().getHUDId();
		this.m_targetMaterialPanelInMaterialSetting = in_panel;
		// Input stays stopped until OnFinishedMaterialSelect resumes it, whatever the result.
		base.stopInput();
		HUDManager.GetInstance().craftMaterialSelectActive(materialSet, new HUDWndBase.FinishDelegate(this.OnFinishedMaterialSelect));
	}

	private void OnFinishedMaterialSelect(HUDRsltWnd in_result)
	{
		base.resumeInput(true);
		// Only a decide result refreshes the panel and decide button; a cancel leaves them
		// unchanged.
		if (in_result.m_finishStatus == HUDRsltWnd.eFinishStatus.decide)
		{
			this.m_targetMaterialPanelInMaterialSetting.updateItem();
			this.updateDecideButton();
		}
		this.m_targetMaterialPanelInMaterialSetting = null;
	}

	protected void consumeMaterialItemByRecipeId()
	{
		HUDIdRecipeBase recipe = this.getIdContainer().getHUDId() as HUDIdRecipeBase;
		SaveData saveData = SaveDataManager.GetInstance().GetSaveData();
		int materialSetNum = recipe.getMaterialSetNum();
		for (int i = 0; i < materialSetNum; i++)
		{
			HUDIdRecipeMaterialSet materialSet = recipe.getMaterialSet(i);
			// Only the currently selected material of each set is spent.
			HUDIdRecipeMaterial material = materialSet.getMaterial(materialSet.getCurrentIndex());
			int itemInfoId = ((HUDIdItem)material.getId()).m_itemInfoId;
			int consumeCount = material.getConsumeCount();
			// The saved count is replaced, not decremented: 5 held with 2 consumed stores 5 - 2 =
			// 3.
			int newCount = material.getCount() - consumeCount;
			saveData.m_PlayerData.SetHaveItem(itemInfoId, newCount, true);
		}
		int bidPrice = recipe.getBidPrice();
		// Money is taken only when the bid price is positive, by adding its negative.
		if (bidPrice > 0)
		{
			SaveDataManager.GetInstance().GetSaveData().m_statusData.AddMoney(-bidPrice, null, null, true);
		}
	}

	protected override bool enableReceiveInputImpl()
	{
		// Custom input runs only when a decide button and at least one redirect button exist.
		return this.m_buttonDecide != null && (this.m_buttonOnUp != null || this.m_buttonOnDown != null);
	}

	protected override bool receiveInputImpl(HUDInputSwitcher.UseResponse io_response, HUDInputSwitcher.InputState in_state)
	{
		if (this.m_buttonDecide != null)
		{
			GameObject focusedControl = HUDManager.GetInstance().GetFocusedControl();
			// Redirection applies only while the decide button has focus; otherwise, or when
			// nothing is redirected, base handling runs.
			if (focusedControl != null && focusedControl == this.m_buttonDecide.gameObject && this.receiveInputFocusedDecide(io_response, in_state))
			{
				return true;
			}
		}
		return base.receiveInputImpl(io_response, in_state);
	}

	protected virtual bool receiveInputFocusedDecide(HUDInputSwitcher.UseResponse io_response, HUDInputSwitcher.InputState in_state)
	{
		// Up is checked first, so when Up repeats Down is never looked at, even if no up button is
		// set.
		if (in_state.getButtonState(InputController.ButtonType.Up).m_repeat)
		{
			if (this.m_buttonOnUp != null)
			{
				// Acts as a press of the up button and marks Up as used.
				base.clickButton(this.m_buttonOnUp);
				io_response.useButton(InputController.ButtonType.Up);
				return true;
			}
		}
		else if (in_state.getButtonState(InputController.ButtonType.Down).m_repeat && this.m_buttonOnDown != null)
		{
			base.clickButton(this.m_buttonOnDown);
			io_response.useButton(InputController.ButtonType.Down);
			return true;
		}
		return false;
	}

	protected void setTitle(string in_text)
	{
		this.m_titleMsg = in_text;
	}
}
