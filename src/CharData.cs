using System.Collections.Generic;
using ModelRender;
using UnityEngine;

/// <summary>
/// A character's model on the map, with its accessor and the tools it holds.
/// </summary>
public class CharData
{
    public CharAccessor m_accessor;
    public GameObject m_model;
    public Dictionary<int, ToolData> m_tools;

    /// <summary>
    /// Puts the object under the model; false when there is no model.
    /// </summary>
    public bool attachObject(GameObject in_object)
    {
        if (m_model == null)
        {
            return false;
        }
        in_object.transform.SetParent(m_model.transform, false);
        return true;
    }
}
