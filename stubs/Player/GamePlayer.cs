// Stand-in for the Unity player program: it loads the start scene, runs the frames, turns typed
// lines into input and prints what changed on the screen (texts, buttons, images, sliders, focus, log lines, sounds).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlayer
{
    public const string StartScene = "MainMenu";

    private readonly List<string> m_log = new List<string>();
    private Dictionary<string, string> m_screen = new Dictionary<string, string>();
    private string m_focus;

    /// <summary>The word after `window NAME`, for the openers that pass something; null when none.</summary>
    private static string s_windowArg;

    /// <summary>
    /// The windows that `window NAME` opens, each as its opener does.
    /// </summary>
    private static readonly Dictionary<string, Action> s_windows = new Dictionary<string, Action>
    {
        { "mainMenuShortcut", () => HUDManager.GetInstance().mainMenuShortcutActive(HUDWndMainMenuShortcut.DIParams.create(), null) },
        { "status", () => HUDManager.GetInstance().statusActive(true, false) },
        { "mainMenu", () => HUDManager.GetInstance().mainMenuActive(null, null) },
        { "bagList", () => HUDManager.GetInstance().bagListActive(null, null) },
        { "dlgHaveUse", () => HUDManager.GetInstance().openHUD(HUDManager.eHUD.dlgHaveUse, HUDManager.eTargetSurface.HUD, null) },
        { "loadSave", () => HUDManager.GetInstance().loadSaveActive(null, null) },
        { "miniMap", () => HUDManager.GetInstance().miniMapActive(HUDWndMiniMap.getPlayerCurrentArea(), null, null) },
        { "credit", () => HUDManager.GetInstance().creditActive(null, null) },
        { "dlgWinL", () => HUDManager.GetInstance().dlgWinLActive(HUDWndDlgWinL.eMode.yesNoDefNo, new string[] { "MakePC_BUCK_TITLE" }, null) },
        { "livestockViewList", () => HUDManager.GetInstance().livestockViewListActive(HUDWndLivestockViewList.eMode.All, null) },
        { "assetsSheet", () => HUDManager.GetInstance().assetsSheetListActive(null) },
        { "pictureBookList", () => HUDManager.GetInstance().pictureBookListActive(null) },
        { "npcViewList", () => HUDManager.GetInstance().npcViewListActive(null) },
        { "questList", () => HUDManager.GetInstance().questListActive(null) },
        { "option", () => HUDManager.GetInstance().optionActive(null) },
        // Shop, storage, crafting, field overlays and dialogs: each tells its result to the log.
        { "shipList", () => Open<HUDWndShipList>(HUDManager.eHUD.shipList).setup(Enum.Parse<HUDIdProduct.eTraderId>(s_windowArg ?? "general")) },
        { "storageList", () => HUDManager.GetInstance().storageListActive(HUDIdItemInStorage.eStorageId.refrigerator, false, Report("storageList")) },
        { "money", () => HUDManager.GetInstance().moneyActive(true) },
        { "foodSelectList", () => Open<HUDWndFoodSelectList>(HUDManager.eHUD.foodSelectList).setup() },
        { "recipeList", () => HUDManager.GetInstance().recipeListActive(HUDIdRecipeTradeItem.eRecipeTradeItemType.food, Report("recipeList")) },
        { "craftBuilding", () => HUDManager.GetInstance().craftBuildingActive(1, Report("craftBuilding")) },
        { "selectSeed", () => Open<HUDWndSelectSeed>(HUDManager.eHUD.selectSeed).setup(HUDWndSelectSeed.eTargetType.sowing) },
        { "targetInfo", () => Open<HUDWndTargetInfo>(HUDManager.eHUD.targetInfo).setup(0, 1, 3, true, 0, 1, true, false, true) },
        { "strobeMessage", () => HUDManager.GetInstance().strobeMessageActive(window => window.setupForMessage(MessageData.GetLocal("Strobe_sample"))) },
        { "infoPicture", () => Open<HUDWndInfoPicture>(HUDManager.eHUD.infoPicture).setPicture("EV_00") },
        { "progress", () => HUDManager.GetInstance().progressActive(true, false) },
        { "selectNow", () => Open<HUDWndSelectNow>(HUDManager.eHUD.selectNow) },
        { "bagShortcut", () => HUDManager.GetInstance().bagShortcutActive(HUDWndBagShortcut.DIParams.create(null, null), Report("bagShortcut")) },
        { "fishSlider", () => OpenFishSlider() },
        { "fishingPoint", () => HUDManager.GetInstance().fishingPointActive(true, 10) },
        { "loadingSlider", () => OpenLoadingSlider(int.Parse(s_windowArg ?? "3")) },
        { "waiting", () => Open<HUDWndWaiting>(HUDManager.eHUD.waiting).setup(false) },
        { "tipsWin", () => Open<HUDWndTipsWin>(HUDManager.eHUD.tipsWin).setup(1) },
        { "dlgChoiceABorCancel", () => Open<HUDWndDlgChoiceABorCancel>(HUDManager.eHUD.dlgChoiceABorCancel).setup(MessageData.GetLocal("Choice_up"), MessageData.GetLocal("Choice_down")) },
        { "dlgNormalScrollList", () => HUDManager.GetInstance().dlgNormalScrollListActive(MessageData.GetLocal("HeadTitle_TIPS"), HUDCtrlScrollList.eListType.tips, 0, Report("dlgNormalScrollList")) },
        { "dlgMiniScrollList", () => HUDManager.GetInstance().dlgMiniScrollListActive(MessageData.GetLocal("SYSTEM_MINE_SELECT"), HUDCtrlScrollList.eListType.mazeLevelPer5, 0, Report("dlgMiniScrollList")) },
        { "dlgQuestOrder", () => HUDManager.GetInstance().dlgQuestOrderActive(1, Report("dlgQuestOrder")) },
        { "questCompleted", () => HUDManager.GetInstance().questCompletedActive(1, 2, Report("questCompleted")) },
        { "dlgSettingName", () => HUDManager.GetInstance().dlgSettingNameActive(HUDWndDlgSettingName.eTarget.player, "", Report("dlgSettingName")) },
        { "dlgSettingGender", () => Open<HUDWndDlgSettingGender>(HUDManager.eHUD.dlgSettingGender) },
        { "raceSign", () => { HUDManager.GetInstance().raceSignActive(Report("raceSign")); HUDManager.GetInstance().raceSignPlayAnimation(HUDWndRaceSign.eAnimation.readyGo); } },
        { "retireButton", () => HUDManager.GetInstance().retireButtonActive(() => Debug.Log("Retire pressed"), Report("retireButton")) },
    };

    /// <summary>
    /// The opener's callback of a window that `window NAME` opens: logs "window NAME: status",
    /// then what the window gave back (its result's plain fields, e.g. " m_itemInfoId=3").
    /// </summary>
    private static HUDWndBase.FinishDelegate Report(string in_name)
    {
        return result =>
        {
            string given = "";
            foreach (System.Reflection.FieldInfo field in result.GetType().GetFields())
            {
                if (field.DeclaringType != typeof(HUDRsltWnd) && (field.FieldType.IsPrimitive || field.FieldType.IsEnum || field.FieldType == typeof(string)))
                {
                    given += " " + field.Name + "=" + field.GetValue(result);
                }
            }
            Debug.Log("window " + in_name + ": " + result.m_finishStatus + given);
        };
    }

    /// <summary>
    /// Opens a window whose opener (a game system) is not in the game, as HUDManager.openHUD does.
    /// </summary>
    private static T Open<T>(HUDManager.eHUD in_hud) where T : HUDWndBase
    {
        return (T)HUDManager.GetInstance().openHUD(in_hud, HUDManager.eTargetSurface.HUD, Report(in_hud.ToString()));
    }

    /// <summary>
    /// The fish slider's opener (fishing) reads the gauge when the slider closes.
    /// </summary>
    private static void OpenFishSlider()
    {
        HUDWndFishSlider slider = null;
        slider = (HUDWndFishSlider)HUDManager.GetInstance().openHUD(HUDManager.eHUD.fishSlider, HUDManager.eTargetSurface.HUD,
            result => Debug.Log("window fishSlider: " + result.m_finishStatus + " " + slider.getValue(0f)));
        slider.setup(0);
        if (s_windowArg != null)
        {
            slider.setValue(float.Parse(s_windowArg, CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// The loading slider's opener (a loader) adds one step a frame until the slider closes itself.
    /// </summary>
    private static void OpenLoadingSlider(int in_steps)
    {
        HUDWndLoadingSlider slider = Open<HUDWndLoadingSlider>(HUDManager.eHUD.loadingSlider);
        slider.setup(in_steps);
        slider.StartCoroutine(AddSteps(slider, in_steps));
    }

    private static IEnumerator AddSteps(HUDWndLoadingSlider in_slider, int in_steps)
    {
        for (int i = 0; i < in_steps; i++)
        {
            yield return null;
            in_slider.addStep(1);
        }
    }

    public GamePlayer()
    {
        EngineLoop.Reset();
        Application.logMessageReceived += onLog;
        SceneManager.sceneBuilder = BuildScene;
        BuildScene(StartScene);
    }

    /// <summary>
    /// Builds a scene: the start scene is one object with the game's boot.
    /// </summary>
    public static void BuildScene(string in_name)
    {
        if (in_name == StartScene)
        {
            new GameObject(StartScene).AddComponent<GameBoot>();
        }
        else
        {
            Debug.LogError("Unknown scene: " + in_name);
        }
    }

    private void onLog(string in_condition, string in_stackTrace, LogType in_type)
    {
        m_log.Add(in_type == LogType.Log ? in_condition : in_type + ": " + in_condition);
        if (in_type == LogType.Exception && Environment.GetEnvironmentVariable("PLAYER_TRACE") != null)
        {
            m_log.Add(in_stackTrace);
        }
    }

    /// <summary>
    /// Runs one command line and returns what changed on the screen; null after quit.
    /// </summary>
    public string Execute(string in_line)
    {
        string[] words = in_line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return "";
        }
        switch (words[0])
        {
            case "quit":
                return null;
            case "frames":
                RunFrames(words.Length > 1 ? int.Parse(words[1]) : 1);
                break;
            case "key":
                KeyCode key;
                if (words.Length < 2 || !Enum.TryParse(words[1], out key))
                {
                    return "unknown key\n";
                }
                Input.PressKey(key);
                RunFrames(2);
                break;
            case "click":
                Button button = FindButton(words.Length > 1 ? words[1] : "");
                if (button == null)
                {
                    return "no button " + (words.Length > 1 ? words[1] : "") + "\n";
                }
                button.OnPointerClick(new PointerEventData(EventSystem.current));
                RunFrames(2);
                break;
            case "window":
                Action open;
                if (words.Length < 2 || !s_windows.TryGetValue(words[1], out open))
                {
                    return "unknown window\n";
                }
                s_windowArg = words.Length > 2 ? words[2] : null;
                open();
                RunFrames(2);
                break;
            case "event":
                StartEvent(words);
                break;
            case "type":
                Input.TypeText(in_line.Trim().Substring(words[0].Length).TrimStart());
                RunFrames(2);
                break;
            default:
                return "unknown command " + words[0] + "\n";
        }
        return TakeChanges();
    }

    /// <summary>
    /// event NAME [a b c d e f]: starts the event script (NAME a class name, or a system script's
    /// id) as the game's triggers do, and runs two frames.
    /// </summary>
    private void StartEvent(string[] in_words)
    {
        int[] args = new int[6];
        for (int i = 2; i < in_words.Length && i < 8; i++)
        {
            args[i - 2] = int.Parse(in_words[i]);
        }
        string name = in_words.Length > 1 ? in_words[1] : "";
        int id;
        ScriptBase script = int.TryParse(name, out id) ? EventManager.GetInstance().StartEventScript(id) : EventManager.GetInstance().StartEventScript(name);
        if (script != null)
        {
            script.SetArg(args[0], args[1], args[2], args[3], args[4], args[5]);
        }
        RunFrames(2);
    }

    public void RunFrames(int in_count)
    {
        for (int i = 0; i < in_count; i++)
        {
            EngineLoop.Step();
        }
    }

    /// <summary>
    /// The visible, interactable button of that object name.
    /// </summary>
    public static Button FindButton(string in_name)
    {
        foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>())
        {
            if (button.name == in_name && button.gameObject.activeInHierarchy && button.IsInteractable())
            {
                return button;
            }
        }
        return null;
    }

    /// <summary>
    /// What the screen shows now: each visible text by its object name, each visible button, image
    /// (that shows a sprite) and slider.
    /// </summary>
    public static Dictionary<string, string> Screen()
    {
        Dictionary<string, string> screen = new Dictionary<string, string>();
        foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>())
        {
            screen["button " + button.name] = button.IsInteractable() ? "" : " (disabled)";
        }
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            if (!string.IsNullOrEmpty(text.text))
            {
                screen["text " + text.name] = ": " + text.text.Replace("\n", " / ");
            }
        }
        foreach (Image image in UnityEngine.Object.FindObjectsOfType<Image>())
        {
            if (image.sprite != null)
            {
                // Images made in code share a name (the mini map's icons): the second is "NAME 2", and so on.
                string key = "image " + image.name;
                for (int n = 2; screen.ContainsKey(key); n++)
                {
                    key = "image " + image.name + " " + n;
                }
                screen[key] = ": " + image.sprite.name;
            }
        }
        foreach (Slider slider in UnityEngine.Object.FindObjectsOfType<Slider>())
        {
            screen["slider " + slider.name] = ": " + slider.value.ToString("0.##", CultureInfo.InvariantCulture);
        }
        return screen;
    }

    /// <summary>
    /// The lines that changed since the last call: texts, buttons, images and sliders shown or gone, the focus,
    /// and the log lines (sounds among them).
    /// </summary>
    public string TakeChanges()
    {
        StringBuilder sb = new StringBuilder();
        Dictionary<string, string> screen = Screen();
        foreach (KeyValuePair<string, string> entry in screen)
        {
            string before;
            if (!m_screen.TryGetValue(entry.Key, out before) || before != entry.Value)
            {
                sb.Append(entry.Key).Append(entry.Value).Append('\n');
            }
        }
        foreach (string key in m_screen.Keys)
        {
            if (!screen.ContainsKey(key))
            {
                sb.Append("gone ").Append(key).Append('\n');
            }
        }
        m_screen = screen;
        GameObject selected = EventSystem.current != null ? EventSystem.current.currentSelectedGameObject : null;
        string focus = selected != null ? selected.name : null;
        if (focus != m_focus)
        {
            sb.Append("focus ").Append(focus ?? "(none)").Append('\n');
            m_focus = focus;
        }
        foreach (string line in m_log)
        {
            sb.Append("log ").Append(line).Append('\n');
        }
        m_log.Clear();
        return sb.ToString();
    }

    public static void Main()
    {
        GamePlayer player = new GamePlayer();
        player.RunFrames(1);
        Console.Write(player.TakeChanges());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string output = player.Execute(line);
            if (output == null)
            {
                break;
            }
            Console.Write(output);
        }
    }
}
