/// <summary>
/// An item held in one of the storages.
/// </summary>
public class HUDIdItemInStorage : HUDIdItem
{
    public enum eStorageId
    {
        locker,
        fertilizer,
        refrigerator,
        windmill,
    };
}
