/// <summary>
/// Facings in degrees, as BlgCharController.CharDirection.
/// </summary>
public static class AnimationChara
{
    public const int BACK = 0;
    public const int LEFT = 90;
    public const int FRONT = 180;
    public const int RIGHT = 270;
}
