using System.Runtime.InteropServices;

namespace DBaccessor
{
    /// <summary>
    /// One weather (row index = weather flag): how bright the prebaked light map is drawn.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack=1)]
    public struct WEATHERINFO
    {
        public float weatherRaito;
    }
}
