using System;

/// <summary>
/// The numeric id of a system script, by which the game starts it (EventManager.StartEventScript).
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class ScriptAttribute : Attribute
{
    public int m_id;

    public ScriptAttribute(int in_id)
    {
        m_id = in_id;
    }
}
