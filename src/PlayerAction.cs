public class PlayerAction
{
    /// <summary>
    /// The player's action animations.
    /// </summary>
    public enum Kind
    {
        COOKING_VEGETABLE = 70,
    };
}
