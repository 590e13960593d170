namespace DBaccessor
{
    /// <summary>
    /// An item: its name, class, use result and the scale it is held at.
    /// </summary>
    public struct ITEMINFO
    {
        public string name_msgId;
        public int classification_type;
        public int result;
        public float HoldScale;
    }
}
