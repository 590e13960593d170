using UnityEngine;

/// <summary>
/// A tool attached to a character, with its texture for each of the four slots (_00 to _03).
/// </summary>
public class ToolData
{
    public string m_name;
    public GameObject m_tool;
    public Texture[] m_texture = new Texture[4];

    public ToolData(string in_name, GameObject in_tool)
    {
        m_name = in_name;
        m_tool = in_tool;
    }

    public void SetTexture(int in_slot, Texture in_texture)
    {
        m_texture[in_slot] = in_texture;
    }
}
