using UnityEngine;

/// <summary>
/// Boot of the start scene MainMenu: opens the title and starts what the player chose.
/// </summary>
public class GameBoot : MonoBehaviour
{
    private void Start()
    {
        ModelRender.AnimationManager.LoadTools();
        HUDManager.GetInstance().openHUD(HUDManager.eHUD.title, HUDManager.eTargetSurface.HUD, onTitleFinish);
    }

    private void onTitleFinish(HUDRsltWnd in_result)
    {
        HUDRsltWndTitle result = (HUDRsltWndTitle)in_result;
        Debug.Log("Title: " + result.m_selected);
    }
}
