// The game's start: does the host's part, as Unity's player does on a device. It registers the scenes,
// starts the stand-in player on the first scene (Loading, or the one named on the command line) and
// feeds it a user's commands from standard input, one a line:
//   click NAME [N]   the N-th visible button of that object name (a clone's name without "(Clone)")
//   tap              a tap on the screen        wait SECONDS   lets the game run
//   gui TEXT         clicks an IMGUI button     pause          the app goes to the background
//   screen           prints what is visible     quit           ends the game
using System;
using System.Globalization;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        Start(null, args.Length > 0 ? args[0] : "Loading");
        Console.Write(Screen());
        string line;
        while ((line = Console.ReadLine()) != null && Run(line)) { }
        Host.Quit();
        return 0;
    }

    /// <summary>A fresh player on the given scene, as a new process would have, one frame in.</summary>
    public static void Start(string persistentDataPath, string scene = "Loading")
    {
        Host.Reset(persistentDataPath);
        Parameters.Reset();
        Localization.mText = null;
        Panel.Panels.Clear();
        UnityNative.mAchievementsLoaded = false;
        Scenes.Register();
        Host.LoadScene(scene);
        Host.Step();
    }

    /// <summary>Runs one command; false once the user quits.</summary>
    public static bool Run(string line)
    {
        var parts = line.Trim().Split(' ', 2);
        var arg = parts.Length > 1 ? parts[1].Trim() : "";
        switch (parts[0])
        {
            case "click":
                int n = 1;
                var words = arg.Split(' ');
                if (words.Length > 1 && int.TryParse(words[words.Length - 1], out n)) arg = arg.Substring(0, arg.LastIndexOf(' '));
                else n = 1;
                var button = Host.FindButton(arg, n);
                if (button == null) Console.WriteLine("no button " + arg + " " + n);
                else if (!Host.Reachable(button)) Console.WriteLine("the click does not reach " + arg);
                else Host.Click(button);
                Host.Step();
                break;
            case "tap": Host.Tap(); Host.Step(); break;
            case "wait":
                if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) Host.Step((int)Math.Round(seconds * 60));
                else Console.WriteLine("wait takes a number of seconds, not '" + arg + "'");
                break;
            case "gui": Host.Gui(arg); Host.Step(); break;
            case "pause": Host.Pause(); break;
            case "screen": Console.Write(Screen()); break;
            case "quit": return false;
            case "": break;
            default: Console.WriteLine("unknown command " + parts[0]); break;
        }
        return true;
    }

    /// <summary>The visible panels with their texts and buttons, and the car.</summary>
    public static string Screen()
    {
        var sb = new StringBuilder("---- screen at " + Time.realtimeSinceStartup.ToString("0.00", CultureInfo.InvariantCulture) + " s\n");
        foreach (var root in Host.Roots) if (root.GetComponent<Canvas>() != null) Describe(root.transform, sb, "");
        var car = GameObject.Find("/Car");
        if (car != null)
        {
            var p = car.transform.position;
            sb.AppendFormat(CultureInfo.InvariantCulture, "car at ({0:0.0}, {1:0.0}) heading {2:0} on {3}\n", p.x, p.z, car.transform.eulerAngles.y,
                PieceUnderCar()?.name ?? "nothing");
        }
        return sb.ToString();
    }

    static void Describe(Transform t, StringBuilder sb, string indent)
    {
        var group = t.GetComponent<CanvasGroup>();
        if (!t.gameObject.activeInHierarchy || (group != null && group.alpha == 0 && t.GetComponent<Panel>() == null)) return;
        var panel = t.GetComponent<Panel>();
        if (panel != null) { sb.Append("== ").Append(t.name).Append(group != null ? " (alpha " + F(group.alpha) + ")" : "").Append('\n'); indent = "  "; }
        var text = t.GetComponent<TextMeshProUGUI>();
        if (text != null && text.text.Length > 0) sb.Append(indent).Append(t.name).Append(": ").Append(text.text.Replace("\n", " / ")).Append('\n');
        var button = t.GetComponent<Button>();
        if (button != null) sb.Append(indent).Append('[').Append(t.name.Replace("(Clone)", "")).Append(']').Append(Host.Reachable(button) ? "" : " (no click)").Append('\n');
        var image = t.GetComponent<Image>();
        if (image != null && t.name.EndsWith("Image"))
            sb.Append(indent).Append("image ").Append(t.name).Append(image.sprite != null ? " " + image.sprite.name : "").Append(" alpha ").Append(F(image.color.a)).Append('\n');
        var slider = t.GetComponent<Slider>();
        if (slider != null) sb.Append(indent).Append(t.name).Append(" at ").Append(F(slider.value)).Append('\n');
        foreach (Transform child in t) Describe(child, sb, indent);
    }

    static string F(float v) => v.ToString("0.00", CultureInfo.InvariantCulture);

    /// <summary>The road piece the car is on: the nearest piece start behind the car, within its length.</summary>
    public static GameObject PieceUnderCar()
    {
        var car = GameObject.Find("/Car");
        var road = GameObject.Find("/Road");
        if (car == null || road == null) return null;
        GameObject best = null;
        float bestZ = float.MaxValue;
        foreach (Transform piece in road.transform)
        {
            var end = piece.Find("End");
            if (!piece.gameObject.activeInHierarchy || end == null) continue;
            var local = piece.InverseTransformPoint(car.transform.position);
            if (local.z >= 0 && local.z <= end.localPosition.z + 2 && Math.Abs(local.x) <= Math.Abs(end.localPosition.x) + 10 && local.z < bestZ)
            {
                best = piece.gameObject;
                bestZ = local.z;
            }
        }
        return best;
    }
}
