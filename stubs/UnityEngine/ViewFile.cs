// Stand-in for the Unity engine: builds a prefab (an object tree that is not in the scene) from a JSON view file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// View file format: a node is { "name": "X", "active": true, "components": [ ... ], "children": [ nodes ] }.
    /// A component is { "type": "TypeName", "fields": { "name": value }, "onClick": [ "@path:Method" ] };
    /// "@path:Method(@argPath:Type)" passes the argument node's component of that type.
    /// A string "@" is the root node, "@A/B" the node reached from the root by child names.
    /// </summary>
    internal static class ViewFile
    {
        internal static readonly JsonDocumentOptions DocumentOptions = new JsonDocumentOptions
        {
            CommentHandling = JsonCommentHandling.Skip,
            AllowTrailingCommas = true,
        };

        sealed class Context
        {
            public string File;
            public GameObject Root;
            public List<(Component comp, JsonElement spec, string item)> Pending = new List<(Component, JsonElement, string)>();
        }

        internal static GameObject Build(string file)
        {
            Context ctx = new Context { File = file };
            using (JsonDocument doc = JsonDocument.Parse(System.IO.File.ReadAllText(file), DocumentOptions))
            {
                ctx.Root = BuildNode(doc.RootElement, null, ctx, Path.GetFileNameWithoutExtension(file));
                foreach ((Component comp, JsonElement spec, string item) in ctx.Pending)
                {
                    if (spec.TryGetProperty("fields", out JsonElement fields))
                    {
                        if (fields.ValueKind != JsonValueKind.Object) throw Error(ctx, item, "\"fields\" must be an object");
                        foreach (JsonProperty p in fields.EnumerateObject())
                            SetMember(comp, p.Name, p.Value, ctx, item + " field '" + p.Name + "'");
                    }
                    if (spec.TryGetProperty("onClick", out JsonElement onClick))
                    {
                        if (!(comp is UnityEngine.UI.Button button)) throw Error(ctx, item, "\"onClick\" is for Button components only");
                        AddCalls(button.onClick, onClick, ctx, item + " onClick");
                    }
                }
            }
            return ctx.Root;
        }

        static Exception Error(Context ctx, string item, string message)
            => new ViewFileException("View file '" + ctx.File + "': " + item + ": " + message);

        static GameObject BuildNode(JsonElement node, GameObject parent, Context ctx, string defaultName)
        {
            if (node.ValueKind != JsonValueKind.Object) throw Error(ctx, "node under '" + (parent != null ? parent.name : "(root)") + "'", "a node must be a JSON object");
            string name = node.TryGetProperty("name", out JsonElement n) && n.ValueKind == JsonValueKind.String ? n.GetString() : defaultName;
            GameObject go = new GameObject(name, true, true, false);
            if (node.TryGetProperty("active", out JsonElement a))
            {
                if (a.ValueKind != JsonValueKind.True && a.ValueKind != JsonValueKind.False) throw Error(ctx, "node '" + name + "'", "\"active\" must be true or false");
                go.m_activeSelf = a.GetBoolean();
            }
            if (parent != null)
            {
                go.transform.m_parent = parent.transform;
                parent.transform.m_children.Add(go.transform);
            }
            string path = NodePath(go);
            if (node.TryGetProperty("components", out JsonElement comps))
            {
                if (comps.ValueKind != JsonValueKind.Array) throw Error(ctx, "node '" + path + "'", "\"components\" must be an array");
                foreach (JsonElement spec in comps.EnumerateArray())
                {
                    if (spec.ValueKind != JsonValueKind.Object || !spec.TryGetProperty("type", out JsonElement typeEl) || typeEl.ValueKind != JsonValueKind.String)
                        throw Error(ctx, "node '" + path + "'", "each component needs a \"type\" string");
                    string typeName = typeEl.GetString();
                    string item = "node '" + path + "' component '" + typeName + "'";
                    Type type = TypeResolver.FindComponentType(typeName, out string why);
                    if (type == null) throw Error(ctx, item, why);
                    Component comp = AddViewComponent(go, type, ctx, item);
                    ctx.Pending.Add((comp, spec, item));
                }
            }
            if (node.TryGetProperty("children", out JsonElement children))
            {
                if (children.ValueKind != JsonValueKind.Array) throw Error(ctx, "node '" + path + "'", "\"children\" must be an array");
                foreach (JsonElement child in children.EnumerateArray()) BuildNode(child, go, ctx, "GameObject");
            }
            return go;
        }

        static string NodePath(GameObject go)
        {
            List<string> parts = new List<string>();
            for (Transform t = go.transform; t != null; t = t.m_parent) parts.Insert(0, t.gameObject.name);
            return string.Join("/", parts);
        }

        static Component AddViewComponent(GameObject go, Type type, Context ctx, string item)
        {
            if (type.IsAbstract || type.IsInterface) throw Error(ctx, item, "type " + type.FullName + " is abstract");
            // Any Transform type named in a file, RectTransform included, gives back the node's
            // existing transform here, so its "fields" are set on that object. In Unity, adding a
            // RectTransform to a GameObject replaces its Transform with a RectTransform.
            if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (t != null && t != type && !t.IsAbstract && !t.IsInterface && go.GetComponent(t) == null)
                        AddViewComponent(go, t, ctx, item);
            Component c = (Component)Activator.CreateInstance(type, true);
            go.AttachComponent(c);
            return c;
        }

        // ---- members and values ----

        static void SetMember(object target, string name, JsonElement value, Context ctx, string item)
        {
            for (Type t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null && !f.IsLiteral)
                {
                    f.SetValue(target, Convert(value, f.FieldType, ctx, item));
                    return;
                }
            }
            for (Type t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                PropertyInfo p = t.GetProperty(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (p != null && p.GetIndexParameters().Length == 0)
                {
                    MethodInfo setter = p.GetSetMethod(true);
                    if (setter == null) throw Error(ctx, item, "property '" + name + "' of " + target.GetType().Name + " cannot be written");
                    try { p.SetValue(target, Convert(value, p.PropertyType, ctx, item)); }
                    catch (TargetInvocationException e) { throw Error(ctx, item, e.InnerException?.Message ?? e.Message); }
                    return;
                }
            }
            throw Error(ctx, item, target.GetType().Name + " has no field or property '" + name + "'");
        }

        static object Convert(JsonElement el, Type t, Context ctx, string item)
        {
            Type underlying = Nullable.GetUnderlyingType(t);
            if (el.ValueKind == JsonValueKind.Null) return t.IsValueType && underlying == null ? Activator.CreateInstance(t) : null;
            if (underlying != null) t = underlying;

            try
            {
                if (t == typeof(string))
                    return el.ValueKind == JsonValueKind.String ? el.GetString() : el.GetRawText();
                if (t == typeof(bool))
                {
                    if (el.ValueKind == JsonValueKind.True) return true;
                    if (el.ValueKind == JsonValueKind.False) return false;
                    if (el.ValueKind == JsonValueKind.String && bool.TryParse(el.GetString(), out bool b)) return b;
                    if (el.ValueKind == JsonValueKind.Number) return el.GetDouble() != 0;
                    throw Error(ctx, item, "expected true or false, got " + el.GetRawText());
                }
                if (t.IsEnum)
                {
                    if (el.ValueKind == JsonValueKind.String) return Enum.Parse(t, el.GetString().Replace('|', ','), true);
                    if (el.ValueKind == JsonValueKind.Number) return Enum.ToObject(t, el.GetInt64());
                    throw Error(ctx, item, "expected a name or number of " + t.Name + ", got " + el.GetRawText());
                }
                if (t.IsPrimitive || t == typeof(decimal))
                {
                    if (t == typeof(char) && el.ValueKind == JsonValueKind.String) return el.GetString()[0];
                    double d;
                    if (el.ValueKind == JsonValueKind.Number) d = el.GetDouble();
                    else if (el.ValueKind == JsonValueKind.String) d = double.Parse(el.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture);
                    else if (el.ValueKind == JsonValueKind.True || el.ValueKind == JsonValueKind.False) d = el.GetBoolean() ? 1 : 0;
                    else throw Error(ctx, item, "expected a number, got " + el.GetRawText());
                    if (t == typeof(long) && el.ValueKind == JsonValueKind.Number && el.TryGetInt64(out long l)) return l;
                    if (t == typeof(float)) return (float)d;
                    if (t == typeof(double)) return d;
                    return System.Convert.ChangeType(Math.Round(d), t, CultureInfo.InvariantCulture);
                }
                if (typeof(UnityEventBase).IsAssignableFrom(t) && el.ValueKind == JsonValueKind.Array)
                {
                    UnityEventBase ev = (UnityEventBase)ObjectCopier.CreateInstance(t);
                    AddCalls(ev, el, ctx, item);
                    return ev;
                }
                if (typeof(Object).IsAssignableFrom(t) || t.IsInterface)
                {
                    if (el.ValueKind != JsonValueKind.String) throw Error(ctx, item, "expected a \"@path\" reference or a Resources path for " + t.Name);
                    string s = el.GetString();
                    if (s.StartsWith("@")) return ResolveRef(s, t, ctx, item);
                    if (t.IsInterface) throw Error(ctx, item, "an interface field takes a \"@path\" reference");
                    Object asset = Resources.Load(s, t);
                    if (asset == null) throw Error(ctx, item, "no " + t.Name + " at Resources path '" + s + "'");
                    return asset;
                }
                if (t.IsArray)
                {
                    if (el.ValueKind != JsonValueKind.Array) throw Error(ctx, item, "expected an array");
                    Type et = t.GetElementType();
                    JsonElement[] items = el.EnumerateArray().ToArray();
                    Array arr = Array.CreateInstance(et, items.Length);
                    for (int i = 0; i < items.Length; i++) arr.SetValue(Convert(items[i], et, ctx, item + "[" + i + "]"), i);
                    return arr;
                }
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                {
                    if (el.ValueKind != JsonValueKind.Array) throw Error(ctx, item, "expected an array");
                    Type et = t.GetGenericArguments()[0];
                    IList list = (IList)Activator.CreateInstance(t);
                    int i = 0;
                    foreach (JsonElement e in el.EnumerateArray()) list.Add(Convert(e, et, ctx, item + "[" + i++ + "]"));
                    return list;
                }
                if (el.ValueKind == JsonValueKind.Array && (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Vector4) || t == typeof(Color) || t == typeof(Quaternion)))
                {
                    float[] v = el.EnumerateArray().Select(e => (float)e.GetDouble()).ToArray();
                    float At(int i, float def) => i < v.Length ? v[i] : def;
                    if (t == typeof(Vector2)) return new Vector2(At(0, 0), At(1, 0));
                    if (t == typeof(Vector3)) return new Vector3(At(0, 0), At(1, 0), At(2, 0));
                    if (t == typeof(Vector4)) return new Vector4(At(0, 0), At(1, 0), At(2, 0), At(3, 0));
                    if (t == typeof(Color)) return new Color(At(0, 0), At(1, 0), At(2, 0), At(3, 1));
                    return new Quaternion(At(0, 0), At(1, 0), At(2, 0), At(3, 1));
                }
                if (el.ValueKind == JsonValueKind.Object && (t.IsValueType || t.IsClass) && !t.IsAbstract)
                {
                    object obj = t == typeof(Color) ? new Color(0f, 0f, 0f, 1f) : t == typeof(Quaternion) ? Quaternion.identity : ObjectCopier.CreateInstance(t);
                    foreach (JsonProperty p in el.EnumerateObject()) SetMember(obj, p.Name, p.Value, ctx, item + "." + p.Name);
                    return obj;
                }
            }
            catch (ViewFileException) { throw; }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentException || e is InvalidCastException || e is KeyNotFoundException || e is InvalidOperationException)
            {
                throw Error(ctx, item, "cannot read " + el.GetRawText() + " as " + t.Name + " (" + e.Message + ")");
            }
            throw Error(ctx, item, "cannot read " + el.GetRawText() + " as " + t.Name);
        }

        static GameObject ResolveNode(string reference, Context ctx, string item)
        {
            string path = reference.Substring(1).Trim('/');
            if (path.Length == 0) return ctx.Root;
            Transform t = ctx.Root.transform.Find(path);
            if (t == null) throw Error(ctx, item, "no node '" + path + "' under the root '" + ctx.Root.name + "'");
            return t.gameObject;
        }

        static object ResolveRef(string reference, Type t, Context ctx, string item)
        {
            GameObject node = ResolveNode(reference, ctx, item);
            if (t == typeof(GameObject) || t == typeof(Object)) return node;
            foreach (Component c in node.m_components)
                if (t.IsInstanceOfType(c)) return c;
            throw Error(ctx, item, "node '" + NodePath(node) + "' has no component of type " + t.Name);
        }

        static void AddCalls(UnityEventBase ev, JsonElement entries, Context ctx, string item)
        {
            if (entries.ValueKind != JsonValueKind.Array) throw Error(ctx, item, "expected an array of \"@path:Method\" strings");
            foreach (JsonElement e in entries.EnumerateArray())
            {
                string s = e.ValueKind == JsonValueKind.String ? e.GetString() : null;
                int colon = s == null ? -1 : (s.IndexOf('(') >= 0 ? s.LastIndexOf(':', s.IndexOf('(')) : s.LastIndexOf(':'));
                if (s == null || !s.StartsWith("@") || colon < 0) throw Error(ctx, item, "expected \"@path:Method\", got " + e.GetRawText());
                string method = s.Substring(colon + 1);
                GameObject node = ResolveNode(s.Substring(0, colon), ctx, item);
                // "Method(@path:Type)": the call passes that object's component of Type.
                Object argument = null;
                int paren = method.IndexOf('(');
                if (paren >= 0)
                {
                    string[] arg = method.Substring(paren + 1).TrimEnd(')').Split(':');
                    GameObject argNode = ResolveNode(arg[0], ctx, item);
                    argument = argNode.m_components.Find(c => c.GetType().Name == arg[1]);
                    method = method.Substring(0, paren);
                }
                Component target = null;
                foreach (Component c in node.m_components)
                {
                    if ((argument != null && c.GetType().GetMethod(method, new Type[] { argument.GetType() }) != null)
                        || c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null) != null
                        || (ev.ArgumentTypes.Length > 0 && c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, null, ev.ArgumentTypes, null) != null))
                    { target = c; break; }
                }
                if (target == null) throw Error(ctx, item, "no component of node '" + NodePath(node) + "' has a public method " + method + "()");
                ev.AddPersistentListener(target, method, argument);
            }
        }
    }

    /// <summary>A view file that cannot be built: names the file and the item.</summary>
    internal sealed class ViewFileException : InvalidOperationException
    {
        public ViewFileException(string message) : base(message) { }
    }

    /// <summary>Finds component types by full name, simple name or nested name ("Outer.Inner") across loaded assemblies.</summary>
    internal static class TypeResolver
    {
        static readonly Dictionary<string, Type> s_cache = new Dictionary<string, Type>();
        static bool s_loadedLocal;

        internal static Type FindComponentType(string name, out string error)
        {
            error = null;
            lock (s_cache)
            {
                if (s_cache.TryGetValue(name, out Type cached)) return cached;
                Type t = Search(name, out error);
                if (t == null && error == null && !s_loadedLocal)
                {
                    s_loadedLocal = true;
                    LoadLocalAssemblies();
                    t = Search(name, out error);
                }
                if (t == null && error == null) error = "no component type named '" + name + "' in the loaded assemblies";
                if (t != null) s_cache[name] = t;
                return t;
            }
        }

        static Type Search(string name, out string error)
        {
            error = null;
            Assembly[] asms = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly asm in asms)
            {
                Type exact = asm.GetType(name, false) ?? asm.GetType(name.Replace('.', '+'), false);
                if (exact != null && typeof(Component).IsAssignableFrom(exact)) return exact;
            }
            List<Type> matches = new List<Type>();
            foreach (Assembly asm in asms)
            {
                foreach (Type t in SafeTypes(asm))
                {
                    if (t == null || !typeof(Component).IsAssignableFrom(t)) continue;
                    string full = (t.FullName ?? string.Empty).Replace('+', '.');
                    string nested = t.DeclaringType != null ? t.DeclaringType.Name + "." + t.Name : t.Name;
                    if (full == name || (t.Name == name && t.DeclaringType == null) || nested == name)
                        if (!matches.Contains(t)) matches.Add(t);
                }
            }
            if (matches.Count == 1) return matches[0];
            if (matches.Count > 1)
            {
                error = "component type name '" + name + "' is ambiguous: " + string.Join(", ", matches.Select(m => m.FullName));
                return null;
            }
            return null;
        }

        static IEnumerable<Type> SafeTypes(Assembly asm)
        {
            try { return asm.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null); }
            catch (Exception) { return Array.Empty<Type>(); }
        }

        static void LoadLocalAssemblies()
        {
            HashSet<string> loaded = new HashSet<string>(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName().Name), StringComparer.OrdinalIgnoreCase);
            foreach (string dll in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                string n = Path.GetFileNameWithoutExtension(dll);
                if (loaded.Contains(n)) continue;
                try { Assembly.Load(new AssemblyName(n)); }
                catch (Exception) { }
            }
        }
    }
}
