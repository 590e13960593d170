/// <summary>
/// Keeps the game's clock.
/// </summary>
public class GameTimeController
{
    private static GameTimeController s_instance;

    private HMtime m_time = new HMtime();

    public static GameTimeController GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new GameTimeController();
        }
        return s_instance;
    }

    public HMtime GetTime()
    {
        return m_time;
    }
}
