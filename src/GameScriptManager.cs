/*
 * Creates one GameObject per event script type, named after the type's full name, and keeps it in
 * a dictionary under that name. GetGameHandle looks a script up by that name, RemoveScript removes
 * it by the object's own name, and IsActive reports whether any script is still registered.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the running event scripts, one object each, by class name.
/// </summary>
public class GameScriptManager
{
    private static GameScriptManager s_instance;

    private Dictionary<string, GameObject> m_scripts = new Dictionary<string, GameObject>();

    public static GameScriptManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new GameScriptManager();
        }
        return s_instance;
    }

    public ScriptBase AddScript(System.Type in_type)
    {
        GameObject go = new GameObject(in_type.FullName);
        // Adding the same type again overwrites this entry, so only the newest object is found by
        // name.
        m_scripts[in_type.FullName] = go;
        return (ScriptBase)go.AddComponent(in_type);
    }

    public GameObject GetGameHandle(string in_name)
    {
        GameObject go;
        m_scripts.TryGetValue(in_name, out go);
        return go;
    }

    public void RemoveScript(GameObject in_handle)
    {
        if (in_handle != null)
        {
            m_scripts.Remove(in_handle.name);
            Object.Destroy(in_handle);
        }
    }

    public bool IsActive()
    {
        return m_scripts.Count > 0;
    }
}
