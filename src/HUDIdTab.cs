/// <summary>
/// The tabs of the item lists: each tab shows the items of some classifications.
/// </summary>
public static class HUDIdTab
{
    public enum eType
    {
        seed,
        bait,
        fertilizer,
        material,
        crop,
        food,
        fish,
        building,
        tool,
        animal,     // the kept animals (ship list)
    };

    // The tab of each ItemInfo.classification_type (see DataDefineEnumItemClassification).
    private static readonly eType[] s_typeByClassification = new eType[]
    {
        eType.crop,         // 0, 1: crops
        eType.crop,
        eType.material,     // 2, 3: materials
        eType.material,
        eType.seed,         // 4, 5: seeds
        eType.seed,
        eType.fertilizer,   // 6
        eType.bait,         // 7, 8: fish and animal feed
        eType.bait,
        eType.fish,         // 9
        eType.food,         // 10, 11: food (with a FoodItem row when ITEMINFO.result is not 0)
        eType.food,
        eType.material,     // 12 to 14: more materials
        eType.material,
        eType.material,
        eType.tool,         // 15
        eType.building,     // 16, 17: buildings and fences
        eType.building,
    };

    public static eType getTypeByClassificationType(sbyte in_classificationType)
    {
        return s_typeByClassification[in_classificationType];
    }
}
