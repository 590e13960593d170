using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the id of the HUDCtrlIdContainer on the same object in its text; redrawn when dirty,
/// with the HUDCtrlValues below it (a dialog's buttons that each show their own id).
/// </summary>
public class HUDCtrlValue : MonoBehaviour
{
    [SerializeField, Tooltip("idの内容を表示するテキスト")]
    private Text m_text = null;

    public void updateItem(bool in_isDirty)
    {
        if (!in_isDirty)
        {
            return;
        }
        foreach (HUDCtrlValue value in GetComponentsInChildren<HUDCtrlValue>())
        {
            HUDCtrlIdContainer container = value.GetComponent<HUDCtrlIdContainer>();
            if (value.m_text != null && container != null && container.getHUDId() != null)
            {
                value.m_text.text = container.getHUDId().getText();
            }
        }
    }
}
