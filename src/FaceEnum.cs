/// <summary>
/// A character's facial expression (COMMONDEF_CHARAFACE order); NUM is their count.
/// </summary>
public enum FaceEnum
{
    NORMAL,
    SERIOUS,
    SMILE,
    ANGRY,
    SAD,
    SARPRISE,
    AMAZED,
    DISAPPOINTED,
    INEVITABLE,
    SHY,
    SLEEP,
    DOWN,
    NUM,
}
