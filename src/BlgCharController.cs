using UnityEngine;

/// <summary>
/// Controller of one character on the map.
/// </summary>
public class BlgCharController
{
    private Vector2 m_pos;

    /// <summary>
    /// The character's position on the map.
    /// </summary>
    public Vector2 GetPos()
    {
        return m_pos;
    }

    public enum CharDirection
    {
        front,
        back,
        left,
        right,
    };
}
