namespace DBaccessor
{
    /// <summary>
    /// One item (g_db.ItemInfo): its name, its classification (DataDefineEnumItemClassification,
    /// see HUDIdTab) and its food or bait row (result), and how it is held.
    /// </summary>
    public struct ITEMINFO
    {
        public string name_msgId;
        public sbyte classification_type;
        public int result;
        public float HoldOffsetX;
        public float HoldOffsetY;
        public float HoldOffsetZ;
        public float HoldScale;
    }
}
