// The example plays Unity's part as host: it registers the scenes, loads DinoSimulator_Home (or the
// scene named as its argument, to start the play scene alone), then
// reads the player's input from standard input, one command a line:
//   tap NAME          tap the button or toggle on the active object NAME
//   hold X Y          hold the joystick at axis (X, Y); release lets it go
//   event NAME METHOD call an animation-event method on the object NAME
//   wait SECONDS      run the frames of that many seconds
//   show              print what the screen shows: each active text (and bar, toggle, button that is off,
//                     overlay that is not clear)
//   pos NAME          print where the active object NAME stands
//   pause             the app goes to the background and comes back
// At the end of input the app quits.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
    public static void Start(string firstScene = "DinoSimulator_Home")
    {
        UnityEngine.Random.InitState(1);
        Host.Register("DinoSimulator_Home", HomeScene.Create);
        for (int n = 1; n <= 3; n++) Host.Register("DinoSimulator_Play_" + n, PlayScene.Create);
        Host.LoadScene(firstScene);
        Host.Frame();
    }

    public static void Run(string line, TextWriter output)
    {
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        output.WriteLine("> " + line.Trim());
        GameObject target = w.Length > 1 ? Host.Find(w[1]) : null;
        switch (w[0])
        {
            case "tap":
                if (target == null) output.WriteLine("no active object " + w[1]);
                else if (target.GetComponent<Toggle>() is Toggle toggle) toggle.isOn = !toggle.isOn;
                else if (!(target.GetComponent<Button>() is Button button)) output.WriteLine(w[1] + " is not a button");
                else if (!button.interactable) output.WriteLine(w[1] + " is off");
                else if (button.onClick == null) output.WriteLine("nothing happens");
                else button.onClick();
                Host.Frame();
                break;
            case "hold":
                Host.FindAll<Joystick>()[0].JoystickAxis = new Vector2(Number(w[1]), Number(w[2]));
                break;
            case "release":
                Host.FindAll<Joystick>()[0].JoystickAxis = Vector2.zero;
                break;
            case "event":
                if (target == null) output.WriteLine("no active object " + w[1]);
                else target.SendMessage(w[2]);
                break;
            case "wait":
                Host.Wait(Number(w[1]));
                break;
            case "pos":
                output.WriteLine(target == null ? "no active object " + w[1] : w[1] + " at " + target.transform.position);
                break;
            case "show":
                Show(output);
                break;
            case "pause":
                Host.Send("OnApplicationPause", true);
                Host.Send("OnApplicationPause", false);
                break;
            default:
                output.WriteLine("unknown command " + w[0]);
                break;
        }
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static void Show(TextWriter output)
    {
        output.WriteLine("scene " + Host.sceneName + (Time.timeScale != 1 ? ", time scale " + Time.timeScale : ""));
        foreach (GameObject go in Host.ActiveObjects())
        {
            GameObject root = go.transform.root.gameObject;
            string name = root == go || root.name.StartsWith("Canvas") ? go.name : root.name + "/" + go.name;
            if (go.GetComponent<Text>() is Text text && text.text != "") output.WriteLine("  " + name + ": " + text.text);
            if (go.name.EndsWith("_fill")) output.WriteLine("  " + name + ": " + Math.Round(go.transform.localScale.x * 100) + "%");
            if (go.GetComponent<Toggle>() is Toggle toggle) output.WriteLine("  " + name + ": " + (toggle.isOn ? "on" : "off"));
            if (go.GetComponent<Button>() is Button button && !button.interactable) output.WriteLine("  " + name + ": off");
            if (go.name.EndsWith("_overlay") && go.GetComponent<Image>() is Image image && image.color.w > 0) output.WriteLine("  " + name + ": " + Math.Round(image.color.w * 100) + "% dark");
        }
    }
}

static class Program
{
    static void Main(string[] args)
    {
        Example.Start(args.Length > 0 ? args[0] : "DinoSimulator_Home");
        string line;
        while ((line = Console.ReadLine()) != null) Example.Run(line, Console.Out);
        Host.Send("OnApplicationQuit");
    }
}
