/// <summary>
/// A kept animal that a trader buys (one at a time).
/// </summary>
public class HUDIdShipItemAnimal : HUDIdShip
{
    /// <summary>
    /// HUDIdSetShip makes one entry per kept animal under the same shop row, so this index is what
    /// tells them apart.
    /// </summary>
    private int m_animalManagerIndex;

    public static HUDIdShipItemAnimal create(int in_shopInfoId, int in_animalManagerIndex)
    {
        return new HUDIdShipItemAnimal() { m_shopInfoId = in_shopInfoId, m_animalManagerIndex = in_animalManagerIndex };
    }

    public int getAnimalManagerIndex()
    {
        return m_animalManagerIndex;
    }

    public override eIdType getIdType()
    {
        return eIdType.shipItemAnimal;
    }

    /// <summary>
    /// Each animal is sold on its own, so the count is fixed at 1.
    /// </summary>
    public override int getCount()
    {
        return 1;
    }

    /// <summary>
    /// Keyed by the animal index instead of the shop row, since all animals share one row and would
    /// otherwise all get the same key.
    /// </summary>
    public override string getKey()
    {
        return "ShipAnimal" + m_animalManagerIndex;
    }

    public override string getText()
    {
        // Shows the animal's name and the row's price, with no count as item entries have.
        return HUDIdCharaLivestock.create(m_animalManagerIndex).getText() + " " + HUDIdAssetsSheet.convertValueToStringMoney(getAskPrice(), DBaccessor.COMMONDEF.COMMONDEF_MONEY_MAX);
    }
}
