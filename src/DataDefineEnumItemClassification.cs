/// <summary>
/// The classifications of items (ITEMINFO.classification_type) that the code names; see
/// HUDIdTab for the tab of each value.
/// </summary>
public enum DataDefineEnumItemClassification
{
    seed_vegetable = 4,
    seed_fruit = 5,
    fertillizer = 6,
    feed_aqua = 7,
    feed_livestock = 8,
};
