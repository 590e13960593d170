/// <summary>
/// The player's condition (StatusData.m_condition).
/// </summary>
public enum DataDefineEnumPlayerCondition
{
    VERYGOOD,
    GOOD,
    BAD,
    VERYBAD,
};
