using System.Runtime.InteropServices;

namespace DBaccessor
{
    /// <summary>
    /// One animation set: the tool it shows in the hand and how the tool sits there.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack=1)]
    public struct ANIMESETNAME
    {
        public string toolName;
        public int hideOnEnd;
        public float toolRotationX;
        public float toolRotationY;
        public float toolRotationZ;
        public float toolOffsetX;
        public float toolOffsetY;
        public float toolOffsetZ;
        public float toolScale;
    }
}
