// The tests' player: a fresh game with its own data folder, started from the example's scenes and
// played through its commands (clicks, taps, waits). Tests also read the game's state and call its
// classes directly where a rule is checked.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play
{
    public readonly string DataPath;

    public Play(string dataPath = null)
    {
        System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        System.Globalization.CultureInfo.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
        DataPath = dataPath ?? Directory.CreateTempSubdirectory("game-test-").FullName;
        Program.Start(DataPath);
        Wait(3);
    }

    public void Wait(float seconds) => Program.Run("wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture));
    public void Tap() => Program.Run("tap");
    public string Screen => Program.Screen();

    /// <summary>Clicks a button the click reaches; fails the test otherwise.</summary>
    public void Click(string name, int n = 1, float wait = 1)
    {
        var button = Host.FindButton(name, n);
        Assert.True(button != null && Host.Reachable(button), "no reachable button " + name + " " + n + "\n" + Screen);
        Program.Run("click " + name + " " + n);
        Wait(wait);
    }

    /// <summary>Starts a level of a world from the menu.</summary>
    public void StartLevel(int world, int level)
    {
        Click("Item", world);
        Click("Button", level);
    }

    static bool TapPiece(string name) => name.Contains("Turn") || name.Contains("Crossing") || name.Contains("Double");

    /// <summary>
    /// Drives as a player who taps on entering each turn, crossing and lane piece (on a tutorial road,
    /// when the hint shows), until the condition holds; misses the tap on the piece named by miss.
    /// </summary>
    public void Drive(Func<bool> until, float seconds = 60, string miss = null)
    {
        GameObject last = null;
        bool hint = false;
        for (int frame = 0; frame < seconds * 60 && !until(); frame++)
        {
            Host.Step();
            bool shown = PanelInterface.Instance.References.Tutorial.gameObject.activeInHierarchy;
            if (shown && !hint) Host.Tap();
            hint = shown;
            var piece = Program.PieceUnderCar();
            if (piece == null || piece == last) continue;
            last = piece;
            if (TapPiece(piece.name) && Game.WorldData.GetTutorial(Game.Road.Level) == null)
            {
                if (miss != null && piece.name.EndsWith(miss)) miss = null;
                else Host.Tap();
            }
        }
        Assert.True(until(), "not reached in time\n" + Screen);
    }

    public bool RestartShown => CanvasUI.GetPanel<PanelRestart>().IsVisible;

    /// <summary>Drives the level just started to its end, where the next level begins.</summary>
    public void FinishLevel()
    {
        int level = Game.Road.Level;
        Drive(() => Game.Road.Level != level || RestartShown);
        Assert.False(RestartShown, Screen);
    }

    /// <summary>Drives until the car crashes where the tap on the named piece is missed, and the restart screen shows.</summary>
    public void Crash(string miss = "TurnRight")
    {
        Drive(() => RestartShown, miss: miss);
        Wait(1);
    }

    /// <summary>A fresh game whose car finished City's first road and crashed on the second.</summary>
    public static Play CrashOnSecondLevel()
    {
        var play = new Play();
        play.StartLevel(Worlds.City, 1);
        play.FinishLevel();
        play.Crash("TurnRight");
        return play;
    }

    public static string Text(string name, int n = 1)
    {
        foreach (var t in Host.Components<TMPro.TextMeshProUGUI>())
            if (t.gameObject.activeInHierarchy && t.name == name && --n == 0) return t.text;
        return null;
    }

    public static T Panel<T>() where T : class => CanvasUI.GetPanel<T>();

    /// <summary>The name of the car shown under the car's mesh: the one being driven.</summary>
    public static string Driven()
    {
        string shown = null;
        foreach (Transform t in Game.Car.CarMesh.transform) if (t.gameObject.activeSelf) shown = shown == null ? t.name : shown + "+" + t.name;
        return shown;
    }
}

public static class Worlds
{
    public const int City = 1, OffRoad = 2, F1 = 3, Baby = 4;
}
