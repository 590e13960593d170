using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// The game's UI text, read on first use from Resources/Message/MessageData.json: one JSON object
/// from message id to text. An id that is not there comes back unchanged, so text that is
/// already localised passes through.
/// </summary>
public static class MessageData
{
    private static Dictionary<string, string> s_messages;

    public static string GetLocal(string in_id)
    {
        if (s_messages == null)
        {
            TextAsset asset = Resources.Load<TextAsset>("Message/MessageData");
            s_messages = asset != null ? JsonSerializer.Deserialize<Dictionary<string, string>>(asset.text) : new Dictionary<string, string>();
        }
        string text;
        return in_id != null && s_messages.TryGetValue(in_id, out text) ? text : in_id;
    }
}
