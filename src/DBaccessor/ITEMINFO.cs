using System.Runtime.InteropServices;

namespace DBaccessor
{
    /// <summary>
    /// One item: name, class, and how it sits in a character's hand.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack=1)]
    public struct ITEMINFO
    {
        public int result;
        public string name_msgId;
        public sbyte classification_type;
        public float HoldOffsetX;
        public float HoldOffsetY;
        public float HoldOffsetZ;
        public float HoldScale;
    }
}
