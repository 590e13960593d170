using UnityEngine;

/// <summary>
/// One effect playing on the map or the UI.
/// </summary>
public class EffectHandle
{
    public GameObject m_object;

    /// <summary>
    /// The effect's object (destroyed when the handle is released).
    /// </summary>
    public Transform GetKill()
    {
        return m_object != null ? m_object.transform : null;
    }

    public void Release()
    {
        Object.Destroy(m_object);
    }
}
