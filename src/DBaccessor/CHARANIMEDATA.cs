using System.Runtime.InteropServices;

namespace DBaccessor
{
    /// <summary>
    /// A character's model: prefab and meshes in its asset bundle, textures under datafolder, and
    /// placement values.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack=1)]
    public struct CHARANIMEDATA
    {
        public string datafolder;
        public string prefab;
        public string body;
        public string bodytex;
        public string face;
        public string facetex;
        public CHARANIMEDATA_EMOTIONTEX[] emotiontex;
        public CHARANIMEDATA_OPTION[] option;
        public float modelXShift;
        public float modelYShift;
        public float dialogModelYShift;
        public float modelScale;
        public float dialogModelScale;
        public float dialogYShift;
        public float dialogScale;
        public float RToffsetX;
        public float RToffsetY;
        public float attachOffsetX;
        public float attachOffsetY;
        public float attachOffsetZ;
        public float attachScale;
        public int[] motionId;
    }

    /// <summary>
    /// The face texture of one expression (FaceEnum order).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack=1)]
    public struct CHARANIMEDATA_EMOTIONTEX
    {
        public string file;
    }

    /// <summary>
    /// An extra mesh of the model with its texture and shader.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack=1)]
    public struct CHARANIMEDATA_OPTION
    {
        public string model;
        public string tex;
        public string shader;
    }
}
