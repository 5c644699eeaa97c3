using System;
using System.Reflection;
using UnityEngine;
using Xunit;
public class Scratch
{
    [Fact]
    public void DriveCity()
    {
        var play = new Play();
        play.StartLevel(1, 1);
        int level = 0;
        play.Drive(() => { if (Game.Road.Level != level) { level = Game.Road.Level; Console.WriteLine("LEVEL " + level + "\n" + play.Screen); } return play.RestartShown; }, 120);
        play.Wait(2);
        Console.WriteLine(play.Screen);
        Console.WriteLine(string.Join("\n", Debug.History));
    }
}
