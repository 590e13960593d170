/*
 * Felling-level codes, from NONE at 0 through SEEDING, YOUNG and LARGE at 1 to 3, held as
 * constants only.
 */
using System.Runtime.InteropServices;

namespace DBaccessor
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack=1)]
    public struct CROPFELLINGLEVEL
    {
        public const int CROPFELLINGLEVEL_NONE = 0;
        public const int CROPFELLINGLEVEL_SEEDING = 1;
        public const int CROPFELLINGLEVEL_YOUNG = 2;
        public const int CROPFELLINGLEVEL_LARGE = 3;
        public const int RECORD_SIZE = 0;
    }
}
