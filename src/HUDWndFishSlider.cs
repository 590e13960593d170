/*
 * Shows a 0-to-1 fishing gauge that follows one player on screen. setup picks the player and fills
 * the gauge. Every frame the player's map position is turned into world space, raised above the
 * head, then turned into HUD local space.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// player用体力ゲージに酷似する釣りゲージクラス.
/// </summary>
public class HUDWndFishSlider : HUDWndValueBase
{
	[SerializeField, Tooltip("ゲージのスライダー")]
	private Slider m_slider = null;

	private int m_playerNo;

	public void setup(int in_playerNo)
	{
		m_playerNo = in_playerNo;
		// A new gauge always starts full.
		m_slider.value = 1.0f;
	}

	public void setValue(float in_value)
	{
		// Values outside 0..1 are clamped, e.g. 1.3 shows a full gauge.
		m_slider.value = Mathf.Clamp(in_value, 0f, 1f);
	}

	public float getValue(float in_value)
	{
		return m_slider.value;
	}

	protected override void UpdateImpl()
	{
		this.setPositionToPlayer();
	}

	// プレイヤーの頭の上に配置
	private void setPositionToPlayer()
	{
		Vector2 pos = this.getPlayerPos(m_playerNo);
		Vector3 wpos;
		// If either conversion fails the gauge keeps its last position.
		if(HUDManager.convertMapPosToWorld(pos, out wpos))
		{
			// プレイヤーの頭の上
			float offsetY = 150.0f;
			// The head offset is added in world units after the map conversion and before the HUD
			// conversion.
			wpos.y += offsetY;

			Vector3 lpos;
			if(HUDManager.convertWorldToHUD(wpos, out lpos))
			{
				this.gameObject.transform.localPosition = lpos;
			}
		}
	}

	private Vector2 getPlayerPos(int in_playerNo)
	{
		CharManager pcm = CharManager.GetInstance();
		
		if(pcm != null)
		{
			int charId = 0;
			switch(in_playerNo)
			{
			// Only player 0 is looked up, through PlayerController; any other number leaves charId
			// at 0, so Vector2.zero is returned.
			case 0:	// Main
				PlayerController pc = PlayerController.GetInstance();
				if(pc != null)
				{
					charId = pc.GetCharID();
				}
				break;
			
			case 1:	// Sub
				break;
			
			default:
				break;
			}
			
			if(charId != 0)
			{
				BlgCharController bcc = pcm.Get(charId);
				
				if(bcc != null)
				{
					return bcc.GetPos();
				}
			}
		}

		return Vector2.zero;
	}
}
