using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the id of the HUDCtrlIdContainer on the same object in its text; redrawn when dirty.
/// </summary>
public class HUDCtrlValue : MonoBehaviour
{
    [SerializeField, Tooltip("idの内容を表示するテキスト")]
    private Text m_text = null;

    public void updateItem(bool in_isDirty)
    {
        HUDCtrlIdContainer container = GetComponent<HUDCtrlIdContainer>();
        if (!in_isDirty || m_text == null || container == null || container.getHUDId() == null)
        {
            return;
        }
        m_text.text = container.getHUDId().getText();
    }
}
