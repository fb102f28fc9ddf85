// Stand-in for the iTween tween plugin, written from this game's calls alone: each tween is a component that
// moves, scales, fades, shakes or punches its object over time, then removes itself and calls back by SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutCirc, easeOutCubic, easeInQuad, easeOutQuad }

    string kind;
    Hashtable args;
    float elapsed;
    bool running;
    bool done;
    Vector3 from;
    Vector3 to;
    readonly List<(SpriteRenderer renderer, float alpha)> fades = new List<(SpriteRenderer, float)>();

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) { hash[args[i]] = args[i + 1]; }
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { launch(target, "move", args); }
    public static void ScaleTo(GameObject target, Hashtable args) { launch(target, "scale", args); }
    public static void FadeTo(GameObject target, Hashtable args) { launch(target, "fade", args); }
    public static void ShakePosition(GameObject target, Hashtable args) { launch(target, "shake", args); }
    public static void PunchPosition(GameObject target, Hashtable args) { launch(target, "punch", args); }
    public static void ValueTo(GameObject target, Hashtable args) { launch(target, "value", args); }

    /// <summary>Removes the target's tweens where they are.</summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween t in target.GetComponents<iTween>()) { t.end(); }
    }

    /// <summary>A new tween of a kind replaces the one of that kind already on the object.</summary>
    static void launch(GameObject target, string kind, Hashtable args)
    {
        foreach (iTween t in target.GetComponents<iTween>()) {
            if (t.kind == kind) { t.end(); }
        }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
    }

    void end()
    {
        if (running && (kind == "shake" || kind == "punch")) { transform.localPosition = from; }
        done = true;
        Destroy(this);
    }

    float number(string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    void Update()
    {
        if (done) { return; }
        elapsed += Time.deltaTime;
        float delay = number("delay", 0);
        if (elapsed < delay) { return; }
        if (!running) {
            running = true;
            begin();
            callBack("onstart");
        }
        // A speed argument is ignored here, unlike iTween, which derives the duration from it when
        // one is given.
        float t = Math.Min(1f, (elapsed - delay) / number("time", 1));
        apply(t);
        if (t >= 1) {
            done = true;
            Destroy(this);
            callBack("oncomplete");
        }
    }

    void begin()
    {
        bool local = kind != "move" || (args["isLocal"] is bool b && b);
        from = kind == "scale" ? transform.localScale : local ? transform.localPosition : transform.position;
        // Only x and y are read: a z argument is ignored here, unlike iTween, which tweens z as
        // well.
        to = new Vector3(number("x", from.x), number("y", from.y), from.z);
        if (kind == "shake" || kind == "punch") { to = new Vector3(number("x", 0), number("y", 0), 0); }
        // Only a number is tweened here, while iTween's ValueTo also tweens vectors and colours.
        if (kind == "value") { from = new Vector3(number("from", 0), 0, 0); to = new Vector3(number("to", 0), 0, 0); }
        if (kind == "fade") {
            foreach (GameObject go in gameObject.tree()) {
                SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
                if (sr != null) { fades.Add((sr, sr.color.a)); }
            }
        }
    }

    void apply(float t)
    {
        float e = ease(t);
        Vector3 at = new Vector3(from.x + (to.x - from.x) * e, from.y + (to.y - from.y) * e, from.z);
        switch (kind) {
            case "move":
                if (args["isLocal"] is bool b && b) { transform.localPosition = at; } else { transform.position = at; }
                break;
            case "scale":
                transform.localScale = at;
                break;
            case "fade":
                foreach (var f in fades) {
                    Color c = f.renderer.color;
                    c.a = f.alpha + (number("alpha", 0) - f.alpha) * e;
                    f.renderer.color = c;
                }
                break;
            case "shake":
                float left = 1 - t;
                transform.localPosition = from + new Vector3(UnityEngine.Random.Range(-1f, 1f) * to.x * left, UnityEngine.Random.Range(-1f, 1f) * to.y * left, 0);
                break;
            case "punch":
                float swing = (float)Math.Sin(t * Math.PI * 4) * (1 - t);
                transform.localPosition = from + new Vector3(to.x * swing, to.y * swing, 0);
                break;
            case "value":
                callBack("onupdate", at.x);
                break;
        }
    }

    float ease(float t)
    {
        // Without an easetype this stub eases linearly, and a name given as a string also falls
        // back to linear. iTween instead defaults to easeOutExpo and accepts the name as a string.
        switch (args["easetype"] is EaseType type ? type : EaseType.linear) {
            case EaseType.easeOutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
            case EaseType.easeOutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
            case EaseType.easeInQuad: return t * t;
            case EaseType.easeOutQuad: return t * (2 - t);
            default: return t;
        }
    }

    void callBack(string key, object value = null)
    {
        if (!(args[key] is string method)) { return; }
        GameObject target = args[key + "target"] as GameObject ?? gameObject;
        value = value ?? args[key + "params"];
        if (!target) { return; }
        if (value != null) { target.SendMessage(method, value); } else { target.SendMessage(method); }
    }
}
