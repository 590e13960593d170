/*
 * Keeps a fishing score and mirrors it into a HUD id that the value base class displays. StartImpl
 * reuses or adds an id container and stores an id built from the current score, so a score set
 * before Start is kept. Later changes update that id and mark the value dirty only when the score
 * really changes.
 */
using UnityEngine;

public class HUDWndFishingPoint : HUDWndValueBase {

	private HUDCtrlIdContainer m_idContainer;
	private int m_point;

	protected override void StartImpl()
	{
		// IDを保持するIDコンテナ(IDを持つだけのComponent)を持つ
		m_idContainer = this.gameObject.GetComponent<HUDCtrlIdContainer>();
		if(m_idContainer == null)
		{
			// 初回生成
			m_idContainer = gameObject.AddComponent<HUDCtrlIdContainer>();
		}
		m_idContainer.setHUDId(HUDIdFishingPoint.create(m_point));

		base.StartImpl();
	}

	public void setFishingPoint(int in_value)
	{
		if(m_point != in_value)
		{
			// idを変更する
			if(m_idContainer != null)
			{
				// Before Start there is no container yet, so only m_point changes and StartImpl
				// builds the id from it later.
				HUDIdFishingPoint fishingPoint = (HUDIdFishingPoint)m_idContainer.getHUDId();
				if(!ReferenceEquals(fishingPoint, null))
				{
					fishingPoint.setFishingPoint(in_value);
				}
			}
			m_point = in_value;
			setValueDirty();
		}
	}
	
	public int getFishingPoint()
	{
		return m_point;
	}
}
