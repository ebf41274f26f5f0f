// Helpers that build a scene's objects the way the editor's scene file would: named objects in a
// tree, components with their inspector fields, and buttons wired to the game's public handlers.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Build
{
    public static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

    public static Text Text(string name, GameObject parent, string text = "", bool active = true)
    {
        Text t = Add<Text>(Obj(name, parent, active));
        t.text = text;
        return t;
    }

    public static Button Button(string name, GameObject parent, Action onClick, string label = null)
    {
        GameObject go = Obj(name, parent);
        if (label != null) Add<Text>(go).text = label;
        Button b = Add<Button>(go);
        b.onClick = onClick;
        return b;
    }

    /// <summary>A plain panel button: it shows or hides a panel, with no script of the game behind it.</summary>
    public static Button Panel(string name, GameObject parent, GameObject panel, bool show)
    {
        return Button(name, parent, () => panel.SetActive(show));
    }

    /// <summary>A blank object kept out of the scene as a prefab asset.</summary>
    public static GameObject Prefab(string name) { return Host.Prefab(Obj(name)); }

    public static Animator Animator(GameObject go, params (string, float, string)[] map)
    {
        Animator a = Add<Animator>(go);
        a.map.AddRange(map);
        return a;
    }

    /// <summary>A hidden message that FadeEffectShowText_Effect shows until its Animator reaches Finish.</summary>
    public static FadeEffectShowText_Effect Fade(string name, GameObject parent)
    {
        FadeEffectShowText_Effect fade = Add<FadeEffectShowText_Effect>(Obj(name, parent));
        fade.fadeObject = Obj(name + "_panel", parent, false);
        fade.fadeObject_text = Text(name + "_text", fade.fadeObject);
        fade.fadeAnimator = Animator(fade.fadeObject, ("Fade", 1, "Finish"));
        return fade;
    }
}
