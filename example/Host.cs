/*
 * Drives the game from typed text. Boot resets the player loop, starts the local file server,
 * registers a builder for each of five scenes and queues "opening", then runs a frame and prints
 * the active scene. Run splits a line into words, and command picks an action by first word and
 * word count and returns the line to print; any exception becomes an "error:" line instead. Every
 * command works through the shared static state of Input, PlayerLoop and SceneManager, so it acts
 * on whatever scene the last frame left active.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The program's start: what the Unity player does for the built game. It builds each scene, runs
/// the frames and turns typed commands into taps, swipes and button clicks.
/// </summary>
public static class Host
{
    /// <summary>A fresh start of the app (PlayerPrefs and the scripts' static fields stay).</summary>
    public static void Boot()
    {
        PlayerLoop.Reset();
        GameServer.Start();
        SceneManager.Register("opening", Scenes.opening);
        SceneManager.Register("town", Scenes.town);
        SceneManager.Register("menu", Scenes.menu);
        SceneManager.Register("game", Scenes.game);
        SceneManager.Register("barbar", Scenes.barbar);
        // LoadScene only stores the name as pending; the builder runs and GetActiveScene changes
        // when that pending load is taken up, so a frame must come before the name is printed.
        SceneManager.LoadScene("opening");
        PlayerLoop.Frame();
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
    }

    /// <summary>Runs one command line; an unknown command or object is answered in one line.</summary>
    public static void Run(string line)
    {
        // A null separator array splits on any whitespace and RemoveEmptyEntries drops the gaps,
        // so "  tap   ok_btn " gives two words and a blank line does nothing.
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) { return; }
        string scene = SceneManager.GetActiveScene().name;
        try {
            Console.WriteLine(command(words));
        } catch (Exception e) {
            Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
        }
        if (SceneManager.GetActiveScene().name != scene) {
            Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
            frames(1);
        }
    }

    static float number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    static string command(string[] w)
    {
        // The key joins the name and the word count, so "tap 10 20" matches "tap/3" and "tap
        // ok_btn" matches "tap/2"; a wrong count falls through to the usage line.
        switch (w[0] + "/" + w.Length) {
            case "wait/2":
                // Seconds become frames at 60 per second: "wait 1.25" runs 75 frames, and a
                // negative time runs none.
                frames((int)Math.Round(number(w[1]) * 60));
                return "waited " + w[1] + " s";
            case "press/3":
                Input.Press(number(w[1]), number(w[2]));
                frames(1);
                return "pressed " + w[1] + " " + w[2];
            case "move/3":
                Input.Move(number(w[1]), number(w[2]));
                frames(1);
                return "moved " + w[1] + " " + w[2];
            case "release/1":
                Input.Release();
                frames(1);
                return "released";
            case "tap/3":
                return tap(number(w[1]), number(w[2]));
            case "tap/2":
                GameObject target = find(w[1]);
                if (target == null || !target.activeInHierarchy) { return "no active object " + w[1]; }
                // With the camera at (0, 0, -10), size 5 and a 600 x 1000 screen, one pixel is
                // 0.01 units, so an object at (1.8, -2) lands at pixel (480, 300).
                Vector3 at = Camera.main.WorldToScreenPoint(target.transform.position);
                return tap((float)Math.Round(at.x), (float)Math.Round(at.y));
            case "click/2":
                return click(w[1]);
            case "show/2":
                return show(w[1]);
            case "list/1":
                var text = new StringBuilder();
                foreach (GameObject go in PlayerLoop.World().Where(o => o.transform.parent == null)) { list(go, "", text); }
                return text.ToString().TrimEnd();
            case "screen/3":
                Screen.width = (int)number(w[1]);
                Screen.height = (int)number(w[2]);
                return "screen " + Screen.width + " x " + Screen.height;
        }
        return "unknown command: " + string.Join(" ", w) + " (wait S, press X Y, move X Y, release, tap X Y, tap NAME, click NAME, show NAME, list, screen W H)";
    }

    static void frames(int count)
    {
        for (int i = 0; i < count; i++) { PlayerLoop.Frame(); }
    }

    /// <summary>
    /// Press and release go on separate frames because Input.beginFrame computes up from the
    /// previous held state: both in one frame would give a down, no up, and leave the pointer held.
    /// </summary>
    static string tap(float x, float y)
    {
        Input.Press(x, y);
        frames(1);
        Input.Release();
        frames(1);
        return "tapped " + x + " " + y;
    }

    static GameObject find(string name)
    {
        // The first object Lookup yields with this name, active or not, unlike GameObject.Find,
        // which skips inactive ones.
        return PlayerLoop.Lookup(name).FirstOrDefault();
    }

    static string click(string name)
    {
        GameObject go = find(name);
        Button button = go == null ? null : go.GetComponent<Button>();
        if (button == null) { return (go == null ? "no object " : "no button on ") + name; }
        if (!go.activeInHierarchy) { return name + " is not active"; }
        if (!button.interactable) { return name + " is not interactable"; }
        PlayerLoop.Frame(button.onClick.Invoke);
        return "clicked " + name;
    }

    static string show(string name)
    {
        GameObject go = find(name);
        if (go == null) { return "no object " + name; }
        var text = new StringBuilder(name + ": active " + go.activeInHierarchy + ", position " + go.transform.position + ", scale " + go.transform.localScale);
        SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
        Sprite sprite = sr != null ? sr.sprite : go.GetComponent<Image>()?.sprite;
        if (sr != null || go.GetComponent<Image>() != null) { text.Append(", sprite " + (sprite == null ? "none" : sprite.name)); }
        if (go.GetComponent<RawImage>() != null) { text.Append(", texture " + (go.GetComponent<RawImage>().texture?.name ?? "none")); }
        if (go.GetComponent<Text>() != null) { text.Append(", text \"" + go.GetComponent<Text>().text + "\""); }
        if (go.GetComponent<Button>() != null) { text.Append(", interactable " + go.GetComponent<Button>().interactable); }
        if (go.GetComponent<Animator>() != null) { text.Append(", state " + (go.GetComponent<Animator>().state ?? "none") + (go.GetComponent<Animator>().enabled ? "" : " (stopped)")); }
        return text.ToString();
    }

    static void list(GameObject go, string indent, StringBuilder text)
    {
        text.AppendLine(indent + go.name + (go.activeSelf ? "" : " (inactive)"));
        for (int i = 0; i < go.transform.childCount; i++) { list(go.transform.GetChild(i).gameObject, indent + "  ", text); }
    }
}
