using UnityEngine;

/// <summary>
/// The field: applies the weather to it (rain waters the fields).
/// </summary>
public class FieldManager
{
    private static FieldManager s_instance;

    public static FieldManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new FieldManager();
        }
        return s_instance;
    }

    public void ApplayWeather()
    {
        Debug.Log("Weather " + HMsystemManager.GetInstance().GetWeather());
    }
}
