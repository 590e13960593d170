/*
 * Shows one picture at a time, chosen by label from a list set in the inspector. Each entry gives
 * the sprite, an anchor point and a fit mode. Changing the label destroys the current image and
 * builds a new child Image sized to the sprite and scaled by the fit mode. The HUD root scale is
 * divided out of the result.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class HUDWndInfoPictureLabelToSprite
{
	public string		m_pictureLabel			= null;
	public Sprite		m_sprite				= null;
	/// <summary>
	/// A normalised anchor inside the window; the default 0.5, 0.5 is the centre.
	/// </summary>
	public Vector2		m_anchorRate			= new Vector2(0.5f, 0.5f);
	public HUDWndInfoPicture.eFit		m_fit				= HUDWndInfoPicture.eFit.dotPerDot;
}

public class HUDWndInfoPicture : HUDWndBase
{
	public enum eFit
	{
		dotPerDot,			// DotPerDot
		scalingMinWidth,	// 枠内に収まるように枠の短い幅で(アス比固定で)拡張
		scalingMaxWidth,	// 枠からはみ出ないように枠の長い幅で(アス比固定で)拡張
	};
	
	[SerializeField, Tooltip("ラベルと絵と中心位置からのオフセット一覧")]
	private HUDWndInfoPictureLabelToSprite[] m_labelToSprite = null;
	private Image m_imageCur;
	private string m_labelCur = string.Empty;

	private Image generateImage(Sprite in_spr, Vector2 in_anchorRate, eFit in_fit)
	{
		GameObject image = new GameObject();
		// The new object is parented without keeping world position, so its layout depends only on
		// this window.
		image.transform.SetParent(this.transform, false);
		RectTransform rt = image.transform as RectTransform;
		if(rt == null)
		{
			rt = image.AddComponent<RectTransform>();
		}
		rt.anchorMin = in_anchorRate;
		rt.anchorMax = in_anchorRate;

		// SpriteをUIImageに追加
		float rateX = 1.0f;
		float rateY = 1.0f;
		// rateを1に揃えるのに使用
		HUDManager hudManager = HUDManager.GetInstance();
		RectTransform hudRecTf = hudManager.gameObject.GetComponent<RectTransform>();
		// Dividing by the HUD root's scale cancels it, e.g. a root scale of 0.5 gives a rate of 2,
		// so the sprite's pixels show one to one.
		rateX = 1.0f / hudRecTf.localScale.x;
		rateY = 1.0f / hudRecTf.localScale.y;

		
		// rectTransformサイズに合わせに大きさを調整
		Vector3 localScale = Vector3.one;
		switch(in_fit)
		{
		case eFit.dotPerDot:
		default:
			localScale = new Vector3(rateX, rateY, 1f);
			break;
		
		case eFit.scalingMinWidth:
			RectTransform parentRecTf1 = (RectTransform)transform;
			float parRatioX1 = parentRecTf1.rect.width / in_spr.rect.width;
			float parRatioY1 = parentRecTf1.rect.height / in_spr.rect.height;
			// The smaller ratio makes the whole sprite fit inside, e.g. a 400x300 frame and a
			// 200x200 sprite give ratios 2 and 1.5, so 1.5 is used and the picture is 300x300.
			float dotPerDotScaling = (parRatioX1 < parRatioY1 ? parRatioX1 : parRatioY1);
			localScale = new Vector3(dotPerDotScaling * rateX, dotPerDotScaling * rateY, 1f);
			break;
		
		case eFit.scalingMaxWidth:
			RectTransform parentRecTf2 = (RectTransform)transform;
			float parRatioX2 = parentRecTf2.rect.width / in_spr.rect.width;
			float parRatioY2 = parentRecTf2.rect.height / in_spr.rect.height;
			// The larger ratio covers the frame, so the same example uses 2 and the 400x400
			// picture overflows vertically.
			float parDotPerDotScaling = (parRatioX2 > parRatioY2 ? parRatioX2 : parRatioY2);
			localScale = new Vector3(parDotPerDotScaling * rateX, parDotPerDotScaling * rateY, 1f);
			break;
		}
		rt.localScale = localScale;
		// Equal offsets on both sides of the anchor point centre the rect there at the sprite's
		// native size, before scaling.
		rt.offsetMax = new Vector2( in_spr.rect.width * 0.5f,  in_spr.rect.height * 0.5f);
		rt.offsetMin = new Vector2(-in_spr.rect.width * 0.5f, -in_spr.rect.height * 0.5f);

		Image uiImg = image.AddComponent<Image>();
		uiImg.sprite = in_spr;

		return uiImg;
	}

	private HUDWndInfoPictureLabelToSprite findEntry(string in_label)
	{
		// Returns the first entry with a matching label, so a repeated label's later entries are
		// never used.
		for(int i = 0; i < m_labelToSprite.Length; ++i)
		{
			HUDWndInfoPictureLabelToSprite btos = m_labelToSprite[i];
			if(btos.m_pictureLabel == in_label)
			{
				return btos;
			}
		}
		return null;
	}

	public bool setPicture(string in_label)
	{
		// すでに設定済みのEntryはそのまま
		if(in_label == m_labelCur)
		{
			// Asking again for the current label keeps the image as it is and creates nothing.
			return true;
		}
		
		// 新規の場合は破棄してから
		HUDWndInfoPictureLabelToSprite entry = findEntry(in_label);
		if(entry != null)
		{
			this.unsetPicture();

			m_imageCur = generateImage(entry.m_sprite, entry.m_anchorRate, entry.m_fit);
			m_labelCur = in_label;
			return true;
		}

		// An unknown label returns false and leaves the current picture shown.
		return false;
	}
	public void unsetPicture()
	{
		// 設定済みの場合だけ
		if(m_labelCur != string.Empty)
		{
			// m_labelCur doubles as the flag that an image exists, so it is cleared together with
			// the image.
			UnityEngine.GameObject.Destroy(m_imageCur.gameObject);
			m_imageCur = null;
			m_labelCur = string.Empty;
		}
	}

	public string getLabel()
	{
		return m_labelCur;
	}
}
