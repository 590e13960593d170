using UnityEngine;

/// <summary>
/// Shows one animal's information: puts its id in the HUDCtrlIdContainer of the same object,
/// which its HUDCtrlValue shows.
/// </summary>
public class HUDCtrlAnimalInfoLauncher : MonoBehaviour
{
    public void setId(HUDIdCharaLivestock in_id)
    {
        GetComponent<HUDCtrlIdContainer>().setHUDId(in_id);
        GetComponent<HUDCtrlValue>().updateItem(true);
    }
}
