using UnityEngine;

/// <summary>
/// Plays effects (numbered by type) at a position under a parent object.
/// </summary>
public class EffectManager
{
    private static EffectManager s_instance;

    public static EffectManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new EffectManager();
        }
        return s_instance;
    }

    public EffectHandle SetEffect(Vector3 in_pos, int in_type, GameObject in_parent, int in_layer, float in_offsetZ)
    {
        EffectHandle handle = new EffectHandle();
        handle.m_object = new GameObject("Effect" + in_type);
        if (in_parent != null)
        {
            handle.m_object.transform.SetParent(in_parent.transform, false);
        }
        handle.m_object.transform.localPosition = new Vector3(in_pos.x, in_pos.y, in_offsetZ);
        return handle;
    }

    /// <summary>
    /// An effect at in_pos under in_parent (in_loop and in_scale are drawing settings).
    /// </summary>
    public EffectHandle SetEffectV3(Vector3 in_pos, int in_type, GameObject in_parent, int in_layer, bool in_loop = false, float in_scale = 1f)
    {
        return SetEffect(in_pos, in_type, in_parent, in_layer, in_pos.z);
    }

    public EffectHandle SetEffectUI(Vector2 in_pos, int in_type, GameObject in_camera)
    {
        return SetEffect(in_pos, in_type, in_camera, -1, 0f);
    }

    public void Release(EffectHandle in_handle)
    {
        in_handle.Release();
    }
}
