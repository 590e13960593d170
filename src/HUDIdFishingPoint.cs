/// <summary>
/// The fishing contest's points.
/// </summary>
public class HUDIdFishingPoint : HUDId
{
    private int m_point;

    public static HUDId create(int in_point)
    {
        return new HUDIdFishingPoint() { m_point = in_point };
    }

    /// <summary>
    /// Lets the shown points change on the same id; the next getText call picks up the new value.
    /// </summary>
    public void setFishingPoint(int in_point)
    {
        m_point = in_point;
    }

    public override string getText()
    {
        // For 12 points the text is the local Fishing_point message, a space, then 12.
        return MessageData.GetLocal("Fishing_point") + " " + m_point;
    }
}
