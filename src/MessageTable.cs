using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Message
{
    /// <summary>
    /// The text of every file under Resources/Message/ (each a JSON object of key to text).
    /// </summary>
    public class MessageTable
    {
        private Dictionary<string, string> m_messages = new Dictionary<string, string>();

        public MessageTable()
        {
            foreach (TextAsset asset in Resources.LoadAll<TextAsset>("Message"))
            {
                foreach (KeyValuePair<string, string> entry in JsonSerializer.Deserialize<Dictionary<string, string>>(asset.text))
                {
                    m_messages[entry.Key] = entry.Value;
                }
            }
        }

        public bool TryGet(string in_key, out string out_text)
        {
            return m_messages.TryGetValue(in_key, out out_text);
        }
    }
}
