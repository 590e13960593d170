/// <summary>
/// Definitions shared by the game's systems.
/// </summary>
public class GameDefs
{
    /// <summary>
    /// What the player does with an item taken from the bag.
    /// </summary>
    public enum Action
    {
        none,
        hold,
        eat,
    };
}
