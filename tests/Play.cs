using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game through the host, as a user does, with the saved values a test gives.</summary>
public abstract class Play : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Stage.victory = null;
        Stage.afloLevel = 0;
        CanvasScreenAutoFix.canvasFlg = true;
        UnityEngine.Random.InitState(7);
    }

    /// <summary>Saves the values given as key, value pairs, then starts the program.</summary>
    protected void boot(params object[] saved)
    {
        for (int i = 0; i < saved.Length; i += 2) { PlayerPrefs.SetInt((string)saved[i], (int)saved[i + 1]); }
        Host.Boot();
    }

    /// <summary>Runs the command lines and gives what they printed.</summary>
    protected string run(params string[] lines)
    {
        int start = output.ToString().Length;
        foreach (string line in lines) { Host.Run(line); }
        string printed = output.ToString().Substring(start);
        Assert.DoesNotContain("error:", printed);
        return printed;
    }

    /// <summary>Boots and goes to a scene from town the way a user does.</summary>
    protected void reach(string button, params object[] saved)
    {
        boot(saved);
        Assert.Contains("scene: town", run("wait 3"));
        run("click " + button, "wait 0.1");
    }

    /// <summary>From the stage select, starts the stage and runs until the match takes input.</summary>
    protected void fight(int stage, params object[] saved)
    {
        reach("ring_btn", saved);
        Assert.Contains("scene: game", run("click " + stage + "/btn_on"));
        run(stage == 1 ? "wait 4.7" : "wait 2.7");
    }

    protected static GameObject find(string name) { return PlayerLoop.Lookup(name).FirstOrDefault(); }
    protected static Vector3 at(string name) { return find(name).transform.localPosition; }
    protected static Vector3 scale(string name) { return find(name).transform.localScale; }
    protected static string sprite(string name) { return find(name).GetComponent<SpriteRenderer>().sprite?.name; }
    protected static string text(string name) { return find(name).GetComponent<Text>().text; }
    protected static string state(string name) { return find(name).GetComponent<Animator>().state; }
    protected static int saved(string key) { return PlayerPrefs.GetInt(key, -1); }

    public void Dispose() { Console.SetOut(console); }
}
