/// <summary>
/// A loaded sprite set (its art is missing, so it holds nothing).
/// </summary>
public class BlgSpriteSetHandle
{
}
