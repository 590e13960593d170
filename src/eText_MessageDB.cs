/// <summary>
/// Ids of the UI messages that the code names (MessageData keys).
/// </summary>
public static class eText_MessageDB
{
    public static string UI_SHOP_SAM_SELL = "UI_SHOP_SAM_SELL";
    public static string UI_LIST_DONOTHAVE_SEED = "UI_LIST_DONOTHAVE_SEED";
    public static string UI_LIST_DONOTHAVE_FERTILIZER = "UI_LIST_DONOTHAVE_FERTILIZER";
    public static string UI_LIST_DONOTHAVE_ANIMALBAIT = "UI_LIST_DONOTHAVE_ANIMALBAIT";
}
