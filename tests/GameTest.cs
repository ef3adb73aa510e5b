using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is one per process, as Unity's is: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh through the host and plays it with the host's typed commands.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        Restart();
    }

    /// <summary>A fresh start of the game: the menu, with nothing saved.</summary>
    protected static void Restart()
    {
        RCC_MobileButtons.controller = 0;
        Program.Boot();
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    protected string Run(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            Program.Command(command);
        }
        return output.ToString().Substring(start);
    }

    protected string Show()
    {
        return Run("show");
    }

    protected static int Pref(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    protected static int Count(string text, string part)
    {
        return text.Split('\n').Count(l => l.Contains(part));
    }

    protected static T OnCamera<T>() where T : Component
    {
        return GameObject.Find("MainCamera").GetComponent<T>();
    }

    protected static GameObject Car()
    {
        return GameObject.FindGameObjectWithTag("Player");
    }

    /// <summary>From the menu into the level, through the countdown.</summary>
    protected string Play(int place)
    {
        return Run("click ChooseLevel.levelClick " + place, "wait 4.1");
    }

    /// <summary>Collects every checkpoint of the level and stands still on the park point until it is won.</summary>
    protected string Win()
    {
        int points = OnCamera<Level>().point_objs.Length - 1;
        for (int i = 0; i < points; i++)
        {
            Run("trigger Particle");
        }
        return Run("drive 0", "ground Parking", "wait 2.2");
    }
}
