using UnityEngine;

/// <summary>
/// What the loaded map places: its character scale and its animated parts.
/// </summary>
public class MapDistribute
{
    public struct Info
    {
        public float charScale;
    }

    public Info m_info = new Info { charScale = 1f };

    public void PlayAnime(string in_name)
    {
        Debug.Log("Map anime " + in_name);
    }
}
