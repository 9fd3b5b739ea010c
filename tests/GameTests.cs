using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game, played through the example's host as a player would.
public partial class GameTests
{
    private readonly StringWriter _out = new StringWriter();

    // A new game with this saved data (key=value lines).
    private void Start(string prefs = "")
    {
        File.WriteAllText("PlayerPrefs.txt", prefs);
        Console.SetOut(_out);
        Host.Boot();
    }

    // Runs the example's commands and returns what they printed.
    private string Run(params string[] commands)
    {
        _out.GetStringBuilder().Clear();
        foreach (string command in commands)
            Host.Run(command);
        return _out.ToString();
    }

    [Fact]
    public void StartShowsHighScoreThenDiamondsThenHighScore()
    {
        Start("bestDistance=7\ndiamondAmmound=30");
        Assert.Contains("MainWnd/Txt_HighScore/Txt_HighScore: 7", Run("show"));
        string diamonds = Run("wait 2.1", "show");
        Assert.Contains("MainWnd/Txt_Diamons/Txt_Diamons: 30", diamonds);
        Assert.DoesNotContain("Txt_HighScore", diamonds);
        Assert.Contains("MainWnd/Txt_HighScore/Txt_HighScore: 7", Run("wait 2", "show"));
    }
}
