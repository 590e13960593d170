/// <summary>
/// Runs the event scripts.
/// </summary>
public class GameScriptManager
{
    private static GameScriptManager s_instance;

    private int m_activeScriptNum;

    public static GameScriptManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new GameScriptManager();
        }
        return s_instance;
    }

    /// <summary>
    /// True while an event script runs.
    /// </summary>
    public bool IsActive()
    {
        return m_activeScriptNum > 0;
    }
}
