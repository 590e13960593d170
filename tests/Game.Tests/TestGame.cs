using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game the way the player program does, on a fresh save folder and fresh singletons.
/// </summary>
public static class TestGame
{
    public static string SaveDir { get; private set; }

    public static GamePlayer Start(Action<string> in_prepareSaveDir = null)
    {
        SaveDir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(SaveDir);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", SaveDir);
        foreach (Type type in typeof(GameBoot).Assembly.GetTypes())
        {
            FieldInfo field = type.GetField("s_instance", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            if (field != null && !type.ContainsGenericParameters)
            {
                field.SetValue(null, null);
            }
        }
        in_prepareSaveDir?.Invoke(SaveDir);
        GamePlayer player = new GamePlayer();
        player.RunFrames(1);
        player.TakeChanges();
        return player;
    }

    /// <summary>
    /// The loaded rows of a table, for a test that puts its own row in place of a shipped one.
    /// </summary>
    public static Dictionary<int, T> Rows<T>(DBTable<T> in_table)
    {
        return (Dictionary<int, T>)typeof(DBTable<T>).GetMethod("rows", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(in_table, null);
    }

    public static string Focus()
    {
        GameObject focused = HUDManager.GetInstance().GetFocusedControl();
        return focused != null ? focused.name : null;
    }
}
