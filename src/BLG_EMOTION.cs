/// <summary>
/// Emotion balloons (rows of g_db.EffectEmotionData).
/// </summary>
public enum BLG_EMOTION
{
    EXCLAMATION = 2,
};
