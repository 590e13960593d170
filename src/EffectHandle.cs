using UnityEngine;

/// <summary>
/// One effect playing on the map or the UI.
/// </summary>
public class EffectHandle
{
    public int m_type;
    public GameObject m_object;

    public void Release()
    {
        Object.Destroy(m_object);
    }
}
