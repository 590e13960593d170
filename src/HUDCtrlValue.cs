using UnityEngine;

/// <summary>
/// The value panel of a window: refreshed by HUDWndValueBase every frame, fully when dirty.
/// Child controls that show values implement IValueItem and are refreshed through it.
/// </summary>
public class HUDCtrlValue : MonoBehaviour
{
    public interface IValueItem
    {
        void updateValue(bool in_isDirty);
    }

    public void updateItem(bool in_isDirty)
    {
        foreach (IValueItem item in GetComponentsInChildren<IValueItem>())
        {
            item.updateValue(in_isDirty);
        }
    }
}
