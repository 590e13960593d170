using UnityEngine;

/// <summary>
/// Base of the event scripts: drives _Awake, _Start once and _Update every frame. The first calls
/// come with the first frame, so arguments given right after AddComponent are already in place.
/// </summary>
public class BaseBehaviour : MonoBehaviour
{
    private bool m_isStarted = false;

    private void Update()
    {
        if (!m_isStarted)
        {
            m_isStarted = true;
            _Awake();
            _Start();
        }
        _Update();
    }

    protected virtual void _Awake()
    {
    }

    protected virtual void _Start()
    {
    }

    protected virtual void _Update()
    {
    }
}
