using UnityEngine;

/// <summary>
/// Boot of the start scene MainMenu: opens the title and starts what the player chose. Load game
/// opens the load/save window for loading (saving is not offered there); a loaded slot
/// enters its map, then the field HUD.
/// </summary>
public class GameBoot : MonoBehaviour
{
    private void Start()
    {
        ModelRender.AnimationManager.LoadTools();
        openTitle();
    }

    private void openTitle()
    {
        HUDManager.GetInstance().openHUD(HUDManager.eHUD.title, HUDManager.eTargetSurface.HUD, onTitleFinish);
    }

    private void onTitleFinish(HUDRsltWnd in_result)
    {
        HUDRsltWndTitle result = (HUDRsltWndTitle)in_result;
        Debug.Log("Title: " + result.m_selected);
        if (result.m_selected == HUDRsltWndTitle.eSelected.newGame)
        {
            GameTask.GetInstance().StartNewGame();
        }
        else
        {
            HUDManager.GetInstance().loadSaveActive(() => false, onLoadFinish);
        }
    }

    private void onLoadFinish(HUDRsltWnd in_result)
    {
        if (in_result.m_finishStatus != HUDRsltWnd.eFinishStatus.shutdown)
        {
            openTitle();
            return;
        }
        GameTask.GetInstance().StartLoadedGame();
    }
}
