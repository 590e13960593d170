// Stand-in for the Unity engine: Instantiate's deep copy of an object tree and its serialized field values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class ObjectCopier
    {
        static readonly Dictionary<Type, FieldInfo[]> s_fieldCache = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<Type, bool> s_deepStruct = new Dictionary<Type, bool>();
        static readonly object s_skip = new object();
        const int MaxDepth = 10;

        internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays, bool hasPosition, Vector3 position, Quaternion rotation)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");

            GameObject srcGo = original as GameObject;
            if (srcGo == null && original is Component comp) srcGo = comp.gameObject;
            if (srcGo == null)
            {
                Object copy = original.CloneAsset();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            List<GameObject> created = new List<GameObject>();
            GameObject root = CopyTree(srcGo, map, pairs, created);
            root.name = srcGo.name + "(Clone)";

            foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map);

            // Placement of the root.
            Transform srcT = srcGo.transform, rt = root.transform;
            Vector3 worldPos = hasPosition ? position : srcT.position;
            Quaternion worldRot = hasPosition ? rotation : srcT.rotation;
            if (parent != null)
            {
                rt.m_parent = parent;
                parent.m_children.Add(rt);
                if (hasPosition || worldPositionStays)
                {
                    rt.position = worldPos;
                    rt.rotation = worldRot;
                }
            }
            else
            {
                rt.localPosition = worldPos;
                rt.localRotation = worldRot;
                if (!hasPosition) rt.localScale = srcT.lossyScale;
            }

            foreach (GameObject go in created) EngineLoop.RegisterGameObject(go);
            foreach (KeyValuePair<Component, Component> p in pairs) EngineLoop.RegisterComponent(p.Value);

            if (root.activeInHierarchy) EngineLoop.ActivateTree(root);

            if (original is GameObject) return root;
            return map.TryGetValue(original, out Object mapped) ? mapped : null;
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs, List<GameObject> created)
        {
            GameObject go = new GameObject(src.name, src.transform is RectTransform, false, false);
            go.m_activeSelf = src.m_activeSelf;
            go.layer = src.layer;
            go.tag = src.tag;
            created.Add(go);
            map[src] = go;
            map[src.transform] = go.transform;
            pairs.Add(new KeyValuePair<Component, Component>(src.transform, go.transform));
            foreach (Component c in src.m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.AttachComponent(copy);
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in src.transform.m_children)
            {
                if (child.m_destroyed) continue;
                GameObject childCopy = CopyTree(child.gameObject, map, pairs, created);
                childCopy.transform.m_parent = go.transform;
                go.transform.m_children.Add(childCopy.transform);
            }
            return go;
        }

        /// <summary>Unity's serialized fields: public or [SerializeField], not static, readonly, const or [NonSerialized].</summary>
        internal static FieldInfo[] SerializedFields(Type type)
        {
            lock (s_fieldCache)
            {
                if (s_fieldCache.TryGetValue(type, out FieldInfo[] cached)) return cached;
                List<FieldInfo> list = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(Object) && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral) continue;
                        if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                        list.Add(f);
                    }
                }
                FieldInfo[] arr = list.ToArray();
                s_fieldCache[type] = arr;
                return arr;
            }
        }

        internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType()))
            {
                object v = CopyValue(f.GetValue(src), map, 0);
                if (!ReferenceEquals(v, s_skip)) f.SetValue(dst, v);
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            // A null field of a plain serializable class stays null here. Unity's serializer
            // replaces such a field with a new default instance.
            if (value == null) return null;
            if (value is Object uo) return map.TryGetValue(uo, out Object mapped) ? mapped : uo;
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string || value is decimal) return value;
            if (value is Delegate) return s_skip;
            if (depth > MaxDepth) return s_skip;

            if (t.IsArray)
            {
                Array src = (Array)value;
                if (src.Rank != 1) return s_skip;
                Array arr = Array.CreateInstance(t.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++)
                {
                    object v = CopyValue(src.GetValue(i), map, depth + 1);
                    // A skipped element keeps its original reference, and the List branch below
                    // does the same. An array or List of a type Unity would not serialize
                    // therefore ends up shared with the source, while Unity leaves such a field
                    // out of the copy.
                    arr.SetValue(ReferenceEquals(v, s_skip) ? src.GetValue(i) : v, i);
                }
                return arr;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList src = (IList)value;
                IList list = (IList)Activator.CreateInstance(t, src.Count);
                foreach (object e in src)
                {
                    object v = CopyValue(e, map, depth + 1);
                    list.Add(ReferenceEquals(v, s_skip) ? e : v);
                }
                return list;
            }
            if (t.IsValueType)
            {
                if (!NeedsDeepCopy(t)) return value;
                // value is already a fresh box: re-point its reference fields in place.
                foreach (FieldInfo f in SerializedFields(t))
                {
                    object v = CopyValue(f.GetValue(value), map, depth + 1);
                    if (!ReferenceEquals(v, s_skip)) f.SetValue(value, v);
                }
                return value;
            }
            if (IsPlainSerializable(t))
            {
                // The copy takes the value's runtime type. Unity's default serializer stores a
                // plain class by the field's declared type, so a derived instance comes back as
                // the base type.
                object copy = CreateInstance(t);
                foreach (FieldInfo f in SerializedFields(t))
                {
                    object v = CopyValue(f.GetValue(value), map, depth + 1);
                    if (!ReferenceEquals(v, s_skip)) f.SetValue(copy, v);
                }
                return copy;
            }
            return s_skip;
        }

        internal static bool IsPlainSerializable(Type t)
        {
            if (!t.IsClass || t.IsAbstract || typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t)) return false;
            if ((t.Attributes & TypeAttributes.Serializable) == 0) return false;
            string ns = t.Namespace ?? string.Empty;
            return !(ns == "System" || ns.StartsWith("System.", StringComparison.Ordinal));
        }

        internal static object CreateInstance(Type t)
        {
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
        }

        static bool NeedsDeepCopy(Type t)
        {
            lock (s_deepStruct)
            {
                if (s_deepStruct.TryGetValue(t, out bool deep)) return deep;
                s_deepStruct[t] = false;
                deep = false;
                foreach (FieldInfo f in SerializedFields(t))
                {
                    Type ft = f.FieldType;
                    if (ft.IsPrimitive || ft.IsEnum || ft == typeof(string) || ft == typeof(decimal)) continue;
                    if (ft.IsValueType && !NeedsDeepCopy(ft)) continue;
                    deep = true;
                    break;
                }
                s_deepStruct[t] = deep;
                return deep;
            }
        }
    }
}
