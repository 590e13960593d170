/// <summary>
/// Building repair dialog built on the craft-select base. On start it opens a money window; setup
/// wraps a recipe number as a building recipe and sets the repair title. Cancel, or a decide that
/// can be paid, closes the money window before this dialog.
/// </summary>
public class HUDWndDlgBuildingInfoMaterial : HUDWndDlgCraftSelectBase
{
	private HUDWndMoney m_moneyWindow;

	protected override void StartImpl()
	{
		base.StartImpl();
		this.m_moneyWindow = (HUDWndMoney)HUDManager.GetInstance().openHUD(HUDManager.eHUD.money, HUDManager.eTargetSurface.HUD, null);
		this.m_moneyWindow.setup(true);
	}

	public void setup(int in_recipe)
	{
		this.setup((HUDIdRecipeBase)HUDIdRecipeBuilding.create(in_recipe));
		this.setTitle(MessageData.GetLocal("Construction_Repair"));
	}

	public void setup(HUDIdRecipeBase in_recipe)
	{
		base.setRecipe(in_recipe);
	}

	public override void OnCancelButton()
	{
		if (this.m_moneyWindow != null)
		{
			this.m_moneyWindow.updateItem();
			this.m_moneyWindow.closeHUD(false, HUDRsltWnd.createShutdown());
			this.m_moneyWindow = null;
		}
		base.OnCancelButton();
	}

	public void OnDecide()
	{
		// Nothing happens when the recipe cannot be consumed. The recipe is fetched before
		// materials are spent and the window closes, and its event runs last.
		if (base.isConsumable())
		{
			HUDIdRecipeBuilding recipe = (HUDIdRecipeBuilding)base.getIdContainer().getHUDId();
			base.consumeMaterialItemByRecipeId();
			base.closeHUD(false, HUDRsltWnd.createDecide());
			if (this.m_moneyWindow != null)
			{
				this.m_moneyWindow.updateItem();
				this.m_moneyWindow.closeHUD(false, HUDRsltWnd.createShutdown());
				this.m_moneyWindow = null;
			}
			HUDManager.PlaySEDecide();
			recipe.execEvent();
		}
	}
}
