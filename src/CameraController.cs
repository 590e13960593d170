/*
 * Holds one instance, made on first use, with the camera's target type and a fixed position. The
 * type starts as following the character. SetTarget does not change the type, so a fixed position
 * needs both calls.
 */
using UnityEngine;

/// <summary>
/// What the map camera follows: the player's character or a fixed position.
/// </summary>
public class CameraController
{
    public enum CameraTargetType
    {
        TgtChar,
        TgtPos,
    };

    private static CameraController s_instance;

    private CameraTargetType m_targetType = CameraTargetType.TgtChar;
    private Vector2 m_target;

    public static CameraController GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new CameraController();
        }
        return s_instance;
    }

    public CameraTargetType GetCameraTargetType()
    {
        return m_targetType;
    }

    public void SetCameraTargetType(CameraTargetType in_type)
    {
        m_targetType = in_type;
    }

    public void SetTarget(Vector2 in_target)
    {
        m_target = in_target;
    }
}
