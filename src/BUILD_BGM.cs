/// <summary>
/// Music ids the date events name.
/// </summary>
public enum BUILD_BGM
{
    NTE_FIREWORK = 28,
    NTE_MOON = 29,
}
