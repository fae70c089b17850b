// The scene set-up: for each scene, the objects its scripts find by name or tag and the fields
// they are given in the inspector, as blank placeholders named as the code expects. Each scene's
// set-up is in a file of its own (Scenes.Home.cs, ...); the panels main and viewer share are in
// Scenes.Panels.cs.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "home": BuildHome(); break;
            case "loading": BuildLoading(); break;
            case "main": BuildMain(); break;
            case "viewer": BuildViewer(); break;
            case "Education": BuildEducation(); break;
        }
    }

    static partial void BuildHome();
    static partial void BuildLoading();
    static partial void BuildMain();
    static partial void BuildViewer();
    static partial void BuildEducation();

    /// <summary>A game object under the parent (a root when null) with the components, in order.</summary>
    static GameObject Obj(string name, Transform parent, params System.Type[] components)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        foreach (System.Type t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>A UI object (placed by a RectTransform) under the parent with the components.</summary>
    static GameObject Ui(string name, Transform parent, params System.Type[] components)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<RectTransform>();
        foreach (System.Type t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>A tool or button: an image under the parent that calls `click` (none when null).</summary>
    static GameObject Tool(string name, Transform parent, UnityAction click)
    {
        GameObject tool = Ui(name, parent, typeof(Image));
        if (click != null) tool.AddComponent<Button>().onClick.AddListener(click);
        return tool;
    }

    /// <summary>A highlight that the TV remote turns on: an inactive image.</summary>
    static Image Mark(Transform parent, string name = "Highlight")
    {
        GameObject h = Ui(name, parent, typeof(Image));
        h.SetActive(false);
        return h.GetComponent<Image>();
    }

    static Text Label(string name, Transform parent)
    {
        return Ui(name, parent).AddComponent<Text>();
    }

    /// <summary>A blank sprite of that name.</summary>
    static Sprite Blank(string name)
    {
        Sprite s = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
        s.name = name;
        return s;
    }
}
