using System;
using System.Reflection;
using System.Text.Json;

/// <summary>
/// Reader of map files. A file is one JSON object whose keys are the field names that the
/// classes' Serialize methods ask for (see the README, "Map files and tools").
/// </summary>
public class BinParse
{
	/// <summary>
	/// One object of the file.
	/// </summary>
	public class Object
	{
		private JsonElement m_element;

		public Object(JsonElement in_element)
		{
			m_element = in_element;
		}

		/// <summary>
		/// The value under the name: int, uint, string, arrays of these, or a class with a
		/// Serialize(BinParse.Object) method (and arrays of such classes).
		/// </summary>
		public T Serialize<T>(string in_name)
		{
			return (T)read(typeof(T), m_element.GetProperty(in_name));
		}

		private static object read(Type in_type, JsonElement in_value)
		{
			if (in_value.ValueKind == JsonValueKind.Null) {
				return null;
			}
			if (in_type == typeof(int)) {
				return in_value.GetInt32();
			}
			if (in_type == typeof(uint)) {
				return in_value.GetUInt32();
			}
			if (in_type == typeof(string)) {
				return in_value.GetString();
			}
			if (in_type.IsArray) {
				Type elementType = in_type.GetElementType();
				Array array = Array.CreateInstance(elementType, in_value.GetArrayLength());
				int i = 0;
				foreach (JsonElement element in in_value.EnumerateArray()) {
					array.SetValue(read(elementType, element), i++);
				}
				return array;
			}
			object obj = Activator.CreateInstance(in_type);
			in_type.GetMethod("Serialize", new Type[] { typeof(Object) }).Invoke(obj, new object[] { new Object(in_value) });
			return obj;
		}
	}

	/// <summary>
	/// The root object of a map file's text.
	/// </summary>
	public static Object Parse(string in_text)
	{
		using (JsonDocument doc = JsonDocument.Parse(in_text)) {
			return new Object(doc.RootElement.Clone());
		}
	}
}
