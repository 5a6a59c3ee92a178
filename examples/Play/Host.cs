// The host: does what Unity does for the game and no more. It builds the main scene (the UIRoot
// object and the object holding GameManager), makes the prefabs loadable, runs frames, and turns
// typed lines into taps. The tests start the game through it too.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    /// <summary>Starts the game as Unity does: a new main scene, then the first frame runs GameManager.Start.</summary>
    public static void Start()
    {
        Engine.Reset();
        PlayerPrefs.Reload();
        Resources.PrefabSource = Prefabs.Load;
        BuildScene();
        Engine.Step(Engine.FrameTime);
    }

    static void BuildScene()
    {
        UIRoot root = new GameObject("UIRoot").AddComponent<UIRoot>();
        root.gameObject.AddComponent<Canvas>();
        root.m_MaskSprite = Prefabs.Spr("Mask");
        root.m_MissionPanel = Prefabs.Add<RectTransform>(root, "MissionPanel");
        root.m_MissionExpandsPanel = Prefabs.Add<RectTransform>(root, "MissionExpandsPanel", false);
        root.m_MissionExpands = Prefabs.Add<RectTransform>(root.m_MissionExpandsPanel, "MissionExpands");
        root.m_MECloseGo = Prefabs.Go(root.m_MissionExpandsPanel, "MECloseGo");
        root.m_WindowPanel = Prefabs.Add<RectTransform>(root, "WindowPanel");
        root.m_CommonPanel = Prefabs.Go(root, "CommonPanel", false);
        root.m_TipCountText = Prefabs.Txt(root.m_CommonPanel.transform, "TipCountText");
        root.m_CloseGo = Prefabs.Go(root.m_CommonPanel.transform, "CloseGo", false);
        root.m_AdMaskGo = Prefabs.Go(root, "AdMaskGo", false);
        root.m_CWGo = Prefabs.Go(root, "CWGo", false);
        root.m_CWTitleText = Prefabs.Txt(root.m_CWGo.transform, "CWTitleText");
        root.m_CWContent = Prefabs.Txt(root.m_CWGo.transform, "CWContent");
        root.m_CWYNGo = Prefabs.Go(root.m_CWGo.transform, "CWYNGo");
        root.m_CWYesText = Prefabs.Txt(root.m_CWYNGo.transform, "CWYesText");
        root.m_CWNoText = Prefabs.Txt(root.m_CWYNGo.transform, "CWNoText");
        root.m_CWOkGo = Prefabs.Go(root.m_CWGo.transform, "CWOkGo");
        root.m_CWOKText = Prefabs.Txt(root.m_CWOkGo.transform, "CWOKText");
        root.m_LoadingGo = Prefabs.Go(root, "LoadingGo", false);
        root.m_LoadingTrans = Prefabs.Add<RectTransform>(root.m_LoadingGo, "LoadingTrans");
        root.m_FloatingImage = Prefabs.Img(root, "FloatingImage");
        root.m_FloatingText = Prefabs.Txt(root.m_FloatingImage, "FloatingText");

        new GameObject("GameManager").AddComponent<GameManager>();
    }

    /// <summary>Runs one typed command; throws when it names nothing that can be done.</summary>
    public static void Do(string line)
    {
        string[] words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "tap" when words.Length >= 3:
                Tap(Find(words[1]), words[2], words.Length > 3 ? words[3] : null);
                Engine.Run(3);
                break;
            case "type" when words.Length >= 2:
                Find(words[1]).GetComponent<InputField>().text = line.Trim().Split(' ', 3).ElementAtOrDefault(2) ?? "";
                break;
            case "wait" when words.Length == 2:
                Engine.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
                break;
            case "look":
                Console.Write(Look());
                break;
            default:
                throw new ArgumentException("commands: tap OBJECT METHOD [ARG], type OBJECT TEXT, wait SECONDS, look");
        }
    }

    /// <summary>
    /// A scene object by name (first match) or by the end of its path with '/': an active one, or
    /// else an inactive one under an active parent, as a button wired to SetActive reaches it.
    /// "NAME#N" takes the N-th active match.
    /// </summary>
    public static GameObject Find(string name)
    {
        string[] parts = name.Split('#');
        if (parts.Length == 2)
            return Find(parts[0], int.Parse(parts[1]));
        return Find(name, 0);
    }

    static GameObject Find(string name, int nth)
    {
        var all = new List<(Transform t, string path)>();
        foreach (GameObject root in Roots) Collect(root.transform, root.name, all);
        var found = all.Where(e => e.t.name == name || e.path.EndsWith("/" + name)).Select(e => e.t.gameObject).ToList();
        if (nth > 0) return found.Where(g => g.activeInHierarchy).ElementAtOrDefault(nth - 1) ?? throw new ArgumentException("no active object " + name + "#" + nth);
        return found.FirstOrDefault(g => g.activeInHierarchy)
            ?? found.FirstOrDefault(g => g.transform.parent != null && g.transform.parent.gameObject.activeInHierarchy)
            ?? throw new ArgumentException("no active object " + name);
    }

    static IEnumerable<GameObject> Roots => new[] { "UIRoot", "GameManager" }.Select(GameObject.Find).Where(g => g != null);

    static void Collect(Transform t, string path, List<(Transform, string)> all)
    {
        all.Add((t, path));
        foreach (Transform child in t) Collect(child, path + "/" + child.name, all);
    }

    /// <summary>
    /// Calls a public method of the object or one of its components, or else of the nearest
    /// component above it that has one, as a button on the picture wired to that script does (a
    /// click handler gets the click); a picture that takes no clicks can't be tapped, nor a closed
    /// object but to open it with SetActive.
    /// </summary>
    static void Tap(GameObject go, string method, string arg)
    {
        Graphic graphic = go.GetComponent<Graphic>();
        if (graphic != null && !graphic.raycastTarget) throw new InvalidOperationException(go.name + " takes no clicks now");
        if (!go.activeInHierarchy && method != "SetActive") throw new InvalidOperationException(go.name + " is closed");

        for (Transform t = go.transform; t != null; t = t.parent)
            if (Call(t.gameObject, method, arg)) return;
        throw new ArgumentException(go.name + " has no method " + method);
    }

    static bool Call(GameObject go, string method, string arg)
    {
        foreach (object target in new object[] { go }.Concat(go.GetComponentsInChildren<Component>(true).Where(c => c.gameObject == go)))
        {
            foreach (MethodInfo m in target.GetType().GetMethods().Where(m => m.Name == method && m.GetParameters().Length <= 1))
            {
                Type type = m.GetParameters().FirstOrDefault()?.ParameterType;
                if ((type == null) != (arg == null) && type != typeof(PointerEventData)) continue;
                object value = type == null ? null
                    : type == typeof(PointerEventData) ? new PointerEventData()
                    : type == typeof(int) ? int.Parse(arg)
                    : type == typeof(bool) ? bool.Parse(arg)
                    : type == typeof(string) ? arg : null;
                if (type != null && value == null) continue;
                m.Invoke(target, type == null ? null : new[] { value });
                return true;
            }
        }
        return false;
    }

    /// <summary>The active hierarchy: each object's path, with its picture's sprite unless faded out, and its Text's text.</summary>
    public static string Look()
    {
        var sb = new System.Text.StringBuilder();
        foreach (GameObject root in Roots) Look(root.transform, root.name, sb);
        return sb.ToString();
    }

    static void Look(Transform t, string path, System.Text.StringBuilder sb)
    {
        Image image = t.GetComponent<Image>();
        string line = image != null && image.sprite != null && image.color.a > 0 ? path + " [" + image.sprite.name + "]" : path;
        Text text = t.GetComponent<Text>();
        sb.AppendLine(text != null && text.text != "" ? line + ": " + text.text : line);
        foreach (Transform child in t)
            if (child.gameObject.activeSelf) Look(child, path + "/" + child.name, sb);
    }
}
