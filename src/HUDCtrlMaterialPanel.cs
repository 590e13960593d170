/*
 * Binds a recipe material set to the sibling HUDCtrlIdContainer, then refreshes the sibling
 * HUDCtrlValue. It tints the listed texts by whether the set can be consumed, and shows the panel
 * only while it holds a set. setMaterialSet also enables the change button only when the set
 * offers more than one selectable id.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(HUDCtrlValue))]
[RequireComponent(typeof(HUDCtrlIdContainer))]
public class HUDCtrlMaterialPanel : MonoBehaviour {
	[SerializeField,Tooltip("素材の必要数を表示するテキスト")]
	private Text							m_textNum;
	[SerializeField,Tooltip("条件を満たしているかどうかで色変えするテキスト")]
	private Text[]							m_textColorChangeAry;
	[SerializeField,Tooltip("条件を満たしている時のテキスト色")]
	private Color							m_colMatch;
	[SerializeField,Tooltip("条件を満たしていない時のテキスト色")]
	private Color							m_colNoMatch;
	[SerializeField,Tooltip("素材変更をするボタン")]
	private Button							m_button;

	public void Start()
	{

	}

	public void OnChangeButton()
	{
	}

	public Button getMaterialChangeButton() {
		return m_button;
	}

	public void setMaterialSet( HUDIdRecipeMaterialSet in_set ) {
		HUDCtrlIdContainer container = base.gameObject.GetComponent<HUDCtrlIdContainer>();
		container.setHUDId( in_set );
		// This runs before the button check, so a null set has already hidden the panel at this
		// point.
		updateItem();
		// ↑で設定した内容が正しい前提で処理を行う
		if( m_button != null ) {
			// nullの場合は素材が足りていて、変更対象がない
			if( in_set != null ) {
				// 変更対象の数が0個or1個の場合はボタンを押せなくする
				m_button.interactable = in_set.getSelectableIdNum() > 1;
			}
			else {
				// 素材が足りている場合は押せなくする
				m_button.interactable = false;
			}
		}
	}

	public void updateItem() {
		// 色変わるときとかあるので必要
		base.gameObject.GetComponent<HUDCtrlValue>().updateItem(true);
		HUDCtrlIdContainer container = base.gameObject.GetComponent<HUDCtrlIdContainer>();
		// Because of the as cast, an id of any other type is treated like null and hides the
		// panel.
		HUDIdRecipeMaterialSet set = container.getHUDId() as HUDIdRecipeMaterialSet;
		if( !object.ReferenceEquals( set, null ) ) {
			Color changeColor = set.isConsumable() ? m_colMatch : m_colNoMatch;
			for( int i=0;i<m_textColorChangeAry.Length;++i ) {
				m_textColorChangeAry[i].color = changeColor;

			}
			base.gameObject.SetActive(true);
		}
		else {
			base.gameObject.SetActive(false);
		}
	}
}
