/*
 * Start marks the component as started and replays any stored request through the same setup
 * method, so early and late calls end in the same display. Once started, each setup method
 * activates the object and its own sub-object, deactivates the other two, and fills the matching
 * texts. Any reference left unassigned is skipped. If no request was stored, Start hides the
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows exactly one of item, money or recipe. A setup call made before Start is stored and activates the object, and
/// only the last one is kept for Start to apply.
/// </summary>
public class HUDCtrlQuestReward : MonoBehaviour {
	[SerializeField, Tooltip("アイテム表示用ゲームオブジェクト")]
	private GameObject			m_item;
	[SerializeField, Tooltip("アイテム名")]
	private Text				m_textItem;
	[SerializeField, Tooltip("アイテム個数")]
	private Text				m_textCountItem;

	[SerializeField, Tooltip("金額表示用ゲームオブジェクト")]
	private GameObject			m_money;
	[SerializeField, Tooltip("金額")]
	private Text				m_textMoney;

	[SerializeField, Tooltip("レシピ表示用ゲームオブジェクト")]
	private GameObject			m_recipe;
	[SerializeField, Tooltip("レシピ名")]
	private Text				m_textRecipe;

	private 					bool				m_started			= false;
	/// <summary>
	/// This value stays none when no setup call arrives before Start, and Start then hides the
	/// object.
	/// </summary>
	private 					eRewardType			m_rewardType		= eRewardType.none;
	private						int					m_itemInfoId		= 0;
	private						int					m_itemCount			= 0;
	private						int					m_price				= 0;
	private						string				m_recipeMsg			= null;

	private enum eRewardType {
		none,
		item,
		money,
		recipe,
	}

	void Start() {
		m_started = true;
		switch( m_rewardType ) {
			// Any value outside the known types is handled like none.
			default:
			case eRewardType.none:
				setupEmpty();
				break;
			case eRewardType.item:
				setupItem( m_itemInfoId, m_itemCount );
				break;
			case eRewardType.money:
				setupMoney( m_price );
				break;
			case eRewardType.recipe:
				setupRecipe( m_recipeMsg );
				break;
		}
	}

	public void setupItem( int in_itemInfoId, int in_count ) {
		if( !m_started ) {
			m_rewardType			= eRewardType.item;
			m_itemInfoId			= in_itemInfoId;
			m_itemCount				= in_count;
			// Activating the object here is what lets Start run later and apply the stored item.
			gameObject.SetActive( true );
			return;
		}
		gameObject.SetActive( true );

		if( m_money != null ) {
			m_money.SetActive( false );
		}
		if( m_recipe != null ) {
			m_recipe.SetActive( false );
		}
		if( m_item != null ) {
			m_item.SetActive( true );
		}

		if( m_textItem != null ) {
			// The name comes from the item's message id in g_db.ItemInfo, localized through
			// MessageData.
			m_textItem.text			= MessageData.GetLocal( g_db.ItemInfo[in_itemInfoId].name_msgId );
		}
		if( m_textCountItem != null ) {
			m_textCountItem.text	= in_count.ToString();
		}
	}

	public void setupMoney( int in_price ) {
		if( !m_started ) {
			m_rewardType			= eRewardType.money;
			m_price					= in_price;
			gameObject.SetActive( true );
			return;
		}

		gameObject.SetActive( true );

		if( m_recipe != null ) {
			m_recipe.SetActive( false );
		}
		if( m_item != null ) {
			m_item.SetActive( false );
		}
		if( m_money != null ) {
			m_money.SetActive( true );
		}

		if( m_textMoney != null ) {
			m_textMoney.text		= in_price.ToString();
		}
	}

	public void setupRecipe( string in_msgId ) {
		if( !m_started ) {
			m_rewardType			= eRewardType.recipe;
			m_recipeMsg				= in_msgId;
			gameObject.SetActive( true );
			return;
		}

		gameObject.SetActive( true );

		if( m_item != null ) {
			m_item.SetActive( false );
		}
		if( m_money != null ) {
			m_money.SetActive( false );
		}
		if( m_recipe != null ) {
			m_recipe.SetActive( true );
		}

		if( m_textRecipe != null ) {
			m_textRecipe.text		= MessageData.GetLocal( in_msgId );
		}
	}

	/// <summary>
	/// This call is not deferred. Called before Start, it hides the object but keeps any stored
	/// request, which Start applies once the object is active again.
	/// </summary>
	public void setupEmpty() {
		gameObject.SetActive( false );
	}
}
