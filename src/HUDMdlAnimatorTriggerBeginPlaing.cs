using UnityEngine;

/// <summary>
/// Sits on an animated window and tells the window (its ReceiverInterface) once its animation
/// has played for m_playTime seconds.
/// </summary>
public class HUDMdlAnimatorTriggerBeginPlaing : MonoBehaviour
{
    public interface ReceiverInterface
    {
        void OnBeginPlay();
    }

    [SerializeField, Tooltip("通知するまでの再生時間(秒)")]
    private float m_playTime = 0.0f;

    private float m_time;
    private bool m_notified;

    private void Update()
    {
        m_time += Time.deltaTime;
        if (!m_notified && m_time >= m_playTime)
        {
            m_notified = true;
            GetComponentInParent<ReceiverInterface>().OnBeginPlay();
        }
    }
}
