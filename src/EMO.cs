/// <summary>
/// Emotion balloons (g_db.EffectEmotionData rows).
/// </summary>
public enum EMO
{
    HATENA = 2,
    HEART = 6,
}
