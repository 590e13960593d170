/// <summary>
/// Runs the game's events and keeps their flags (in the save data).
/// </summary>
public class EventManager
{
    private static EventManager s_instance;

    public static EventManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new EventManager();
        }
        return s_instance;
    }

    public bool CheckFlag(int in_id)
    {
        return SaveDataManager.GetInstance().GetSaveData().m_flagData.GetFlag(in_id) != 0;
    }
}
