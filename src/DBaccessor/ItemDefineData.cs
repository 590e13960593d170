/*
 * Names item ids as constants; their values need not follow declaration order.
 */
namespace DBaccessor
{
    public class ItemDefineData
    {
        /// <summary>
        /// Item ids.
        /// </summary>
        public enum DefineID
        {
            ITEM_ID_CHOKER = 488,
            ITEM_ID_APPLE = 100,
        };
    }
}
