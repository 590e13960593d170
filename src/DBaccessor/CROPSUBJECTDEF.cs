/*
 * Crop subject codes: NONE at 0 and TREE at 13; this struct names no value between them.
 */
using System.Runtime.InteropServices;

namespace DBaccessor
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack=1)]
    public struct CROPSUBJECTDEF
    {
        public const int CROPSUBJECTDEF_NONE = 0;
        public const int CROPSUBJECTDEF_TREE = 13;
        public const int RECORD_SIZE = 0;
    }
}
