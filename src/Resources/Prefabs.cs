// What Unity's Resources/Prefabs folder held, built in code: a builder method per prefab, named
// after it (Window_Start, Mission1, ...), in one partial class with a file per window group or
// mission. Each builds the objects and components the scripts look up or bind, with their
// serialized values; sprites are blank placeholders. The engine stand-in loads them by path.
using System;
using System.Linq;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static partial class Prefabs
{
    /// <summary>Builds the prefab at a Resources path such as "Prefabs/Windows/Window_Start".</summary>
    public static GameObject Load(string path)
    {
        MethodInfo builder = typeof(Prefabs).GetMethod(Path.GetFileName(path), BindingFlags.Public | BindingFlags.Static, Type.EmptyTypes);
        return builder == null ? null : (GameObject)builder.Invoke(null, null);
    }

    /// <summary>A new object under the parent, with the given component.</summary>
    public static T Add<T>(Object parent, string name, bool active = true) where T : Component => (T)Add(typeof(T), parent, name, active);

    static Component Add(Type type, Object parent, string name, bool active)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent is GameObject g ? g.transform : (parent as Component)?.transform, false);
        go.SetActive(active);
        return typeof(Transform).IsAssignableFrom(type) ? go.transform : go.AddComponent(type);
    }

    public static GameObject Go(Object parent, string name, bool active = true) => Add<RectTransform>(parent, name, active).gameObject;

    public static Image Img(Object parent, string name, bool active = true) => Add<Image>(parent, name, active);

    public static Text Txt(Object parent, string name, string text = "")
    {
        Text t = Add<Text>(parent, name);
        t.text = text;
        return t;
    }

    /// <summary>Pictures and texts that a script fades in start transparent.</summary>
    public static void Faded(params Graphic[] graphics)
    {
        foreach (Graphic g in graphics) g.color = new Color(1, 1, 1, 0);
    }

    public static Sprite Spr(string name) => new Sprite(name);

    public static Sprite[] Sprs(string name, int count) => Array(count, i => Spr(name + i));

    public static T[] Array<T>(int count, Func<int, T> make)
    {
        var array = new T[count];
        for (int i = 0; i < count; i++) array[i] = make(i);
        return array;
    }

    /// <summary>The root of a prefab, holding the script T.</summary>
    public static T Root<T>(string name = null) where T : Component => new GameObject(name ?? typeof(T).Name).AddComponent<T>();

    /// <summary>
    /// Fills each of the script's serialized fields that is still empty and holds one object
    /// (GameObject, Image, Text, RectTransform, Button, InputField, Sprite) with a new child named
    /// after the field without "m_", or a blank sprite; the fields named as unused (no script reads
    /// them) stay empty. Arrays and references to other prefabs or scripts are set by hand.
    /// </summary>
    public static T Bind<T>(T script, params string[] unused) where T : Component
    {
        for (Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || f.GetValue(script) != null || unused.Contains(f.Name)) continue;
                string name = f.Name.StartsWith("m_") ? f.Name.Substring(2) : f.Name;
                Type type = f.FieldType;
                if (type == typeof(Sprite)) f.SetValue(script, Spr(name));
                else if (type == typeof(GameObject)) f.SetValue(script, Go(script, name));
                else if (type == typeof(Image) || type == typeof(Text) || type == typeof(RectTransform) || type == typeof(Button) || type == typeof(InputField))
                    f.SetValue(script, Add(type, script, name, true));
            }
        }
        return script;
    }
}
