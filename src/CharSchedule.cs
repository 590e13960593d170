/// <summary>
/// What a character's day schedule has it doing now (5: keeping its shop).
/// </summary>
public class CharSchedule
{
    public int m_action;

    public int GetScheduleAction()
    {
        return m_action;
    }
}
