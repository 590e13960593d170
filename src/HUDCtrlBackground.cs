using UnityEngine;

/// <summary>
/// The dark backdrop behind a window shown on its own.
/// </summary>
public class HUDCtrlBackground : MonoBehaviour
{
}
