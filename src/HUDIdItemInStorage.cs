/// <summary>
/// An item held in one of the storages.
/// </summary>
public class HUDIdItemInStorage : HUDId
{
    public enum eStorageId
    {
        locker,
        fertilizer,
        refrigerator,
        windmill,
    };
}
