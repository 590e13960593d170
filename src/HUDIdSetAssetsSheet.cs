/// <summary>
/// The lines of the assets sheet.
/// </summary>
public class HUDIdSetAssetsSheet : HUDIdSet
{
    public override void updateEntry()
    {
        m_entries.Clear();
        foreach (HUDIdAssetsSheet.eAssets assets in System.Enum.GetValues(typeof(HUDIdAssetsSheet.eAssets)))
        {
            m_entries.Add(new HUDIdAssetsSheet() { m_assets = assets });
        }
    }
}
