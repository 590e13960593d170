/// <summary>
/// A floor of the mine to start from (every fifth floor, from the mine's entrance).
/// </summary>
public class HUDIdMazeLevel : HUDId
{
    /// <summary>The deepest floor the mine has.</summary>
    public const int LEVEL_MAX = 30;

    public int m_level;

    public override string getKey()
    {
        return "Level" + m_level;
    }

    public override string getText()
    {
        return MessageData.GetLocal("Mine_level") + " " + m_level;
    }
}
