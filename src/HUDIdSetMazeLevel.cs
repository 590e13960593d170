/// <summary>
/// The mine's floors by fives: 0 (the entrance), 5, 10 and on to the deepest.
/// </summary>
public class HUDIdSetMazeLevel : HUDIdSet
{
    public override void updateEntry()
    {
        m_entries.Clear();
        for (int level = 0; level <= HUDIdMazeLevel.LEVEL_MAX; level += 5)
        {
            m_entries.Add(new HUDIdMazeLevel() { m_level = level });
        }
    }
}
