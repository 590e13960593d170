// Stand-in for the Unity engine: JsonUtility, handed to System.Text.Json with Unity's field rules.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions s_compact = MakeOptions(false);
        static readonly JsonSerializerOptions s_pretty = MakeOptions(true);

        static JsonSerializerOptions MakeOptions(bool indented)
        {
            DefaultJsonTypeInfoResolver resolver = new DefaultJsonTypeInfoResolver();
            resolver.Modifiers.Add(UnityFieldRules);
            return new JsonSerializerOptions
            {
                IncludeFields = true,
                WriteIndented = indented,
                AllowTrailingCommas = true,
                ReadCommentHandling = JsonCommentHandling.Skip,
                NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
                TypeInfoResolver = resolver,
                Converters = { new ObjectReferenceConverter() },
            };
        }

        /// <summary>Fields only: public ones and [SerializeField] non-public ones, without [NonSerialized], static or readonly.</summary>
        static void UnityFieldRules(JsonTypeInfo info)
        {
            // Only object contracts have their members filtered, so a Dictionary field still goes
            // through the System.Text.Json dictionary handling and is written and read as a JSON
            // object here, whereas Unity's serializer skips dictionary fields.
            if (info.Kind != JsonTypeInfoKind.Object) return;
            for (int i = info.Properties.Count - 1; i >= 0; i--)
            {
                JsonPropertyInfo p = info.Properties[i];
                if (!(p.AttributeProvider is FieldInfo f) || f.IsNotSerialized || f.IsInitOnly)
                    info.Properties.RemoveAt(i);
            }
            HashSet<string> names = new HashSet<string>();
            foreach (JsonPropertyInfo p in info.Properties) names.Add(p.Name);
            for (Type t = info.Type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral) continue;
                    if (f.IsPublic && t == info.Type) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    if (!names.Add(f.Name)) continue;
                    FieldInfo field = f;
                    JsonPropertyInfo p = info.CreateJsonPropertyInfo(f.FieldType, f.Name);
                    p.Get = o => field.GetValue(o);
                    p.Set = (o, v) => field.SetValue(o, v);
                    p.AttributeProvider = f;
                    info.Properties.Add(p);
                }
            }
        }

        /// <summary>Engine object references are written as {"instanceID":N} and read back as null, as Unity does outside the editor.</summary>
        sealed class ObjectReferenceConverter : JsonConverterFactory
        {
            public override bool CanConvert(Type typeToConvert) => typeof(Object).IsAssignableFrom(typeToConvert);

            public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options)
                => (JsonConverter)Activator.CreateInstance(typeof(Converter<>).MakeGenericType(typeToConvert));

            sealed class Converter<T> : JsonConverter<T> where T : Object
            {
                public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
                {
                    reader.Skip();
                    return null;
                }

                public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
                {
                    writer.WriteStartObject();
                    writer.WriteNumber("instanceID", Object.IsNull(value) ? 0 : value.GetInstanceID());
                    writer.WriteEndObject();
                }
            }
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return string.Empty;
            if (obj is Object uo)
            {
                // The object itself (a MonoBehaviour or ScriptableObject) is written field by field.
                Dictionary<string, object> fields = new Dictionary<string, object>();
                foreach (FieldInfo f in ObjectCopier.SerializedFields(obj.GetType()))
                    if (!fields.ContainsKey(f.Name)) fields[f.Name] = f.GetValue(obj);
                return JsonSerializer.Serialize(fields, prettyPrint ? s_pretty : s_compact);
            }
            // A top-level array, list or primitive is written here as a JSON array or plain value,
            // whereas Unity's JsonUtility only serializes objects and gives "{}" for an array
            // passed at the top level.
            return JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? s_pretty : s_compact);
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            if (type == null) throw new ArgumentNullException(nameof(type));
            if (typeof(Object).IsAssignableFrom(type))
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            return JsonSerializer.Deserialize(json, type, s_compact);
        }

        /// <summary>Sets the fields named in the JSON; other fields keep their values.</summary>
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json)) return;
            if (objectToOverwrite == null) throw new ArgumentNullException(nameof(objectToOverwrite));
            FieldInfo[] fields = ObjectCopier.SerializedFields(objectToOverwrite.GetType());
            using (JsonDocument doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
            {
                foreach (JsonProperty jp in doc.RootElement.EnumerateObject())
                {
                    foreach (FieldInfo f in fields)
                    {
                        if (f.Name != jp.Name) continue;
                        f.SetValue(objectToOverwrite, jp.Value.Deserialize(f.FieldType, s_compact));
                        break;
                    }
                }
            }
        }
    }
}
