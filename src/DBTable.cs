using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// One g_db table, read on first use from Resources/DB/&lt;name&gt;.json: {"rows":[{"index":N, ...}]}.
/// Each row carries its own index, so a table may be sparse; reading a row that is not there
/// fails as an index out of range does.
/// </summary>
public class DBTable<T>
{
    private string m_name;
    private Dictionary<int, T> m_rows;
    private int m_size;

    public DBTable(string in_name)
    {
        m_name = in_name;
    }

    private Dictionary<int, T> rows()
    {
        if (m_rows == null)
        {
            m_rows = new Dictionary<int, T>();
            TextAsset asset = Resources.Load<TextAsset>("DB/" + m_name);
            if (asset != null)
            {
                using (JsonDocument doc = JsonDocument.Parse(asset.text))
                {
                    foreach (JsonElement row in doc.RootElement.GetProperty("rows").EnumerateArray())
                    {
                        int index = row.GetProperty("index").GetInt32();
                        m_rows[index] = JsonUtility.FromJson<T>(row.GetRawText());
                        m_size = Mathf.Max(m_size, index + 1);
                    }
                }
            }
        }
        return m_rows;
    }

    public T this[int in_index]
    {
        get
        {
            T row;
            if (!rows().TryGetValue(in_index, out row))
            {
                throw new System.IndexOutOfRangeException("g_db." + m_name + "[" + in_index + "] is not in the table");
            }
            return row;
        }
    }

    /// <summary>
    /// One past the highest row index.
    /// </summary>
    public int GetSize()
    {
        rows();
        return m_size;
    }

    public bool Contains(int in_index)
    {
        return rows().ContainsKey(in_index);
    }
}
