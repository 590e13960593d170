/*
 * Dialog listing the alternative materials of one recipe material set. setup shows a button per
 * selectable entry, hides the rest, links shown buttons in a wrapping vertical loop and focuses
 * the current one. Choosing a button writes its index back as the set's current index and closes
 * with that set as the result.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HUDWndDlgCraftMaterialSelect : HUDWndDlgBase
{
	[SerializeField]
	[Tooltip("アイテム用のボタン")]
	private Button[] m_itemButtonAry;

	public void setup(HUDIdRecipeMaterialSet in_materialSet)
	{
		base.gameObject.GetComponent<HUDCtrlIdContainer>().setHUDId(in_materialSet);
		int selectableIdNum = in_materialSet.getSelectableIdNum();
		List<Button> list = new List<Button>();
		int focusIndex = 0;
		for (int i = 0; i < this.m_itemButtonAry.Length; i++)
		{
			Button button = this.m_itemButtonAry[i];
			if (i < selectableIdNum)
			{
				if (i == in_materialSet.getCurrentIndex())
				{
					// focusIndex is the position in the shown list of the current material, so focus
					// lands on it. It stays 0 if the current index is not among the shown buttons.
					focusIndex = list.Count;
				}
				list.Add(button);
				button.gameObject.GetComponent<HUDCtrlIdContainer>().setHUDId(in_materialSet.getMaterial(i));
				button.gameObject.SetActive(true);
			}
			else
			{
				button.gameObject.SetActive(false);
			}
		}
		int count = list.Count;
		if (count > 0)
		{
			// A lone button gets no navigation, so directions cannot move focus off it.
			if (count == 1)
			{
				list[0].navigation = new Navigation
				{
					mode = Navigation.Mode.None,
					selectOnUp = null,
					selectOnDown = null,
					selectOnLeft = null,
					selectOnRight = null
				};
			}
			else
			{
				for (int j = 0; j < count; j++)
				{
					list[j].navigation = new Navigation
					{
						mode = Navigation.Mode.Explicit,
						selectOnUp = list[(j + (count - 1)) % count],
						selectOnDown = list[(j + 1) % count],
						selectOnLeft = null,
						selectOnRight = null
					};
				}
			}
			HUDManager.GetInstance().SetFocusControl(list[focusIndex].gameObject);
		}
	}

	public void OnDecide(Button in_button)
	{
		HUDIdRecipeMaterialSet hUDIdRecipeMaterialSet = (HUDIdRecipeMaterialSet)base.gameObject.GetComponent<HUDCtrlIdContainer>().getHUDId();
		for (int i = 0; i < this.m_itemButtonAry.Length; i++)
		{
			// Button i was given material i in setup, so the array index is the material index; an
			// unmatched button leaves the current index unchanged.
			if (this.m_itemButtonAry[i] == in_button)
			{
				hUDIdRecipeMaterialSet.setCurrentIndex(i);
				break;
			}
		}
		HUDManager.PlaySEDecide();
		base.closeHUD(false, HUDRsltWndDlgCraftMaterialSelect.create(hUDIdRecipeMaterialSet));
	}
}
