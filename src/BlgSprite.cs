/*
 * Wraps one GameObject whose SpriteRenderer is added in Awake. Because Awake runs during
 * AddComponent, the renderer exists before any setter is called. Item pictures load from Resources
 * by item id, and the other members store the sprite set and animation state or move the object.
 */
using UnityEngine;

/// <summary>
/// A sprite on the map or held by a character: an item picture or an animated sprite set.
/// </summary>
public class BlgSprite : MonoBehaviour
{
    private SpriteRenderer m_renderer;
    private BlgSpriteSetHandle m_spriteSet;
    private string m_anime;
    private bool m_isPlay;

    private void Awake()
    {
        m_renderer = gameObject.AddComponent<SpriteRenderer>();
    }

    public void SetItemSprite(int in_itemId, float in_scale, float in_offsetZ)
    {
        // Resources.Load gives null when there is no such picture, which leaves the sprite blank.
        m_renderer.sprite = Resources.Load<Sprite>("Item/" + in_itemId);
        SetScale(in_scale);
        // Only z changes, so x and y stay as they were.
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, in_offsetZ);
    }

    public void SetSpriteSet(BlgSpriteSetHandle in_handle)
    {
        m_spriteSet = in_handle;
    }

    public void SetAnime(string in_anime)
    {
        m_anime = in_anime;
        m_isPlay = true;
    }

    public void PlayAnime()
    {
        m_isPlay = true;
    }

    public void StopAnime()
    {
        m_isPlay = false;
    }

    public void SetScale(float in_scale)
    {
        transform.localScale = new Vector3(in_scale, in_scale, 1f);
    }

    public Vector2 GetScale()
    {
        // Converting to Vector2 drops z.
        return transform.localScale;
    }

    public void SetAlpha(float in_alpha)
    {
        Color color = m_renderer.color;
        color.a = in_alpha;
        m_renderer.color = color;
    }

    /// <summary>
    /// Puts the sprite on the map (under the map's object).
    /// </summary>
    public void SetMapMode(GameObject in_map)
    {
        // With false, the local position is kept relative to the map object.
        transform.SetParent(in_map.transform, false);
    }

    public void SetMapPos(Vector2 in_pos)
    {
        // Keeps z, so the offset from SetItemSprite survives.
        transform.localPosition = new Vector3(in_pos.x, in_pos.y, transform.localPosition.z);
    }

    public void SetActive(bool in_isActive)
    {
        gameObject.SetActive(in_isActive);
    }

    public void Release()
    {
        Destroy(gameObject);
    }
}
