// Stand-in for Unity's copying of a hierarchy on Instantiate: objects and components are copied
// with their serialized fields (public or [SerializeField], and the engine stand-in's own state);
// arrays, lists and [Serializable] classes are copied, and references into the copied tree point
// to the copies. As Unity's serializer does, it leaves no array, list, string or [Serializable]
// class null: an empty one takes its place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    static class Cloner
    {
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map)
            {
                if (pair.Key is Component c) CopyFields(c, pair.Value, c.GetType(), map);
            }
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(original.name);
            map[original] = go;
            if (parent != null) go.transform.SetParent(parent, false);
            if (!original.activeSelf) go.SetActive(false);
            map[original.transform] = go.transform;
            for (int i = 1; i < original.m_Components.Count; i++)
            {
                var c = (Component)Activator.CreateInstance(original.m_Components[i].GetType(), true);
                c.m_GameObject = go;
                go.m_Components.Add(c);
                map[original.m_Components[i]] = c;
            }
            foreach (Transform child in original.transform)
                CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                bool engineType = t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || !Serialized(f.FieldType)) continue;
                    if (!f.IsPublic && !engineType && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(to, Copy(f.GetValue(from), f.FieldType, map));
                }
            }
        }

        /// <summary>
        /// Arrays of arrays and lists of lists pass this test here, so their contents are copied.
        /// Unity's serializer does not serialize such nested collections, so Unity's Instantiate
        /// does not carry them over.
        /// </summary>
        static bool Serialized(Type type) =>
            type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type) ||
            (type.IsArray ? Serialized(type.GetElementType()) :
             type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? Serialized(type.GetGenericArguments()[0]) :
             type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type));

        static object Copy(object value, Type declared, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null when typeof(Object).IsAssignableFrom(declared):
                    return null;
                case null when declared == typeof(string):
                    return "";
                case null when declared.IsArray:
                    return Array.CreateInstance(declared.GetElementType(), 0);
                case null:
                    value = Activator.CreateInstance(declared, true);
                    break;
                case Object o:
                    return map.TryGetValue(o, out Object copy) ? copy : o;
                case string _:
                    return value;
                case Array array:
                    var newArray = (Array)array.Clone();
                    for (int i = 0; i < array.Length; i++) newArray.SetValue(Copy(array.GetValue(i), array.GetType().GetElementType(), map), i);
                    return newArray;
                case IList list when value.GetType().IsGenericType:
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) newList.Add(Copy(item, value.GetType().GetGenericArguments()[0], map));
                    return newList;
            }
            // The copy takes the value's runtime type, so a derived [Serializable] object stays
            // derived. Unity's serializer writes plain class fields by their declared type, so the
            // derived part is lost in Unity.
            Type type = value.GetType();
            if (type.IsValueType) return value;
            object result = Activator.CreateInstance(type, true);
            CopyFields(value, result, type, map);
            return result;
        }
    }
}
