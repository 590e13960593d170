/// <summary>
/// A crop in the field before harvest: what it is (when known), how many, its condition and
/// what it can be given.
/// </summary>
public class HUDIdItemBeforeHarvest : HUDIdItem
{
    /// <summary>
    /// When false the item's name is replaced by "?", but the count, condition and actions still
    /// show.
    /// </summary>
    private bool m_known;
    private int m_num;
    /// <summary>
    /// Chooses among the messages Crop_condition_0, Crop_condition_1 and Crop_condition_2.
    /// </summary>
    private int m_absCondition0to2;
    private bool m_harvest;
    private bool m_canBeGivenFertilizer;
    private bool m_canBeGivenWater;

    public static HUDId create(int in_itemInfoId, bool in_known, int in_num, int in_condition, int in_absCondition0to2, bool in_harvest, bool in_canBeGivenFertilizer, bool in_canBeGivenWater)
    {
        return new HUDIdItemBeforeHarvest()
        {
            m_itemInfoId = in_itemInfoId,
            m_known = in_known,
            m_num = in_num,
            m_absCondition0to2 = in_absCondition0to2,
            m_harvest = in_harvest,
            m_canBeGivenFertilizer = in_canBeGivenFertilizer,
            m_canBeGivenWater = in_canBeGivenWater,
        };
    }

    public override string getText()
    {
        // Example: a known item, 3 of them, condition 1, gives the item name, " x3", a space, then
        // the Crop_condition_1 message.
        string text = (m_known ? base.getText() : "?") + " x" + m_num + " " + MessageData.GetLocal("Crop_condition_" + m_absCondition0to2);
        // Each action that applies adds " / " and its message, always in the order harvest,
        // fertilizer, water; harvest and water alone give the base text, " / " and the harvest
        // message, then " / " and the water message.
        text += m_harvest ? " / " + MessageData.GetLocal("Crop_harvest") : "";
        text += m_canBeGivenFertilizer ? " / " + MessageData.GetLocal("Crop_fertilizer") : "";
        return text + (m_canBeGivenWater ? " / " + MessageData.GetLocal("Crop_water") : "");
    }
}
