using UnityEngine;

/// <summary>
/// Makes the materials of character models.
/// </summary>
public static class PrivateToolBox
{
    public static Material getTexturedMaterial(Texture in_texture, string in_shaderName)
    {
        Material material = new Material(Shader.Find(in_shaderName));
        material.mainTexture = in_texture;
        return material;
    }

    /// <summary>
    /// A face: the base texture with the expression texture over it in "_Texture2" (setFace swaps it).
    /// </summary>
    public static Material getDoubleTexturedMaterial(Texture in_baseTexture, Texture in_faceTexture)
    {
        Material material = getTexturedMaterial(in_baseTexture, "Unlit/DoubleTexture");
        material.SetTexture("_Texture2", in_faceTexture);
        return material;
    }
}
