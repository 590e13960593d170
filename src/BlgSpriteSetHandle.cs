/// <summary>
/// A loaded sprite set and its animations.
/// </summary>
public class BlgSpriteSetHandle
{
    public string m_setName;
    public string m_animeName;
}
