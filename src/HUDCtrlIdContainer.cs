using UnityEngine;

/// <summary>
/// Holds the id that the HUDCtrlValue of the same object shows.
/// </summary>
public class HUDCtrlIdContainer : MonoBehaviour
{
    private HUDId m_id;

    public void setHUDId(HUDId in_id)
    {
        m_id = in_id;
    }

    public HUDId getHUDId()
    {
        return m_id;
    }
}
