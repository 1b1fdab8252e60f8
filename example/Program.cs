// The start: Unity's part. Loads scene 1, runs frames and delivers contacts, taps and held touch
// buttons from the commands typed on standard input (see README).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using ControlFreak2;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scene1.Play();
        string line;
        // Reads commands until standard input ends; a command that throws is reported on one line,
        // and the next command still runs.
        while ((line = Console.ReadLine()) != null)
        {
            try { Execute(line); }
            catch (Exception e) { Console.WriteLine($"cannot run '{line}': {e.Message}"); }
        }
    }

    /// <summary>The newest live object of that name, else the newest inactive one in the scene.</summary>
    public static GameObject Find(string name) =>
        Engine.Scene.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy).LastOrDefault();

    public static void Execute(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith('#')) return;
        // Only the words that name objects are looked up: two for touch and leave, one for show
        // and click, none otherwise. For "click carEnter OnClick" only "carEnter" is looked up,
        // and a bare "show" gives an empty array.
        var named = w.Skip(1).Take(w[0] == "touch" || w[0] == "leave" ? 2 : w[0] == "show" || w[0] == "click" ? 1 : 0).ToArray();
        var found = named.Select(Find).ToArray();
        // Every named object must exist before a command runs, so a mistyped name changes nothing.
        var missing = named.Where((n, i) => found[i] is null).ToArray();
        if (missing.Length > 0)
        {
            Console.WriteLine("no object named " + string.Join(", ", missing));
            return;
        }
        switch (w[0])
        {
            // Engine.Run rounds seconds to 0.02-second frames, so "wait 1" runs 50 frames; the
            // invariant culture parses "0.5" the same on any locale.
            case "wait": Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
            case "touch": Contact(found[0], found[1], "OnTriggerEnter"); break;
            case "leave": Contact(found[0], found[1], "OnTriggerExit"); break;
            case "click":
                // The third word is the method to call on the object's scripts; without it the
                // index throws, and Main prints the error.
                found[0].SendMessage(w[2]);
                Engine.Frame();
                break;
            // The button stays down for CF2Input.GetButton in every frame until a matching
            // release.
            case "hold": CF2Input.held.Add(w[1]); break;
            case "release": CF2Input.held.Remove(w[1]); break;
            // This case must stay ahead of the plain "show" case, which would otherwise take a
            // bare "show" and index the empty found array.
            case "show" when w.Length == 1:
                Console.WriteLine($"scene {Engine.loadedScene}, Career {PlayerPrefs.GetInt("Career")}, CASH {PlayerPrefs.GetInt("CASH")}, " +
                    $"ads shown: Unity Ads {UnityEngine.Advertisements.Advertisement.shown}, Heyzap {Heyzap.HZInterstitialAd.shown}, " +
                    $"banners: {string.Join(" ", admob.Admob.Instance().banners)}");
                break;
            case "show": Show(found[0]); break;
            default: Console.WriteLine("unknown command: " + w[0]); break;
        }
    }

    /// <summary>Each side gets the other's collider, then one frame runs.</summary>
    static void Contact(GameObject a, GameObject b, string message)
    {
        // Both sides are told. SendMessage skips inactive objects, so when one side is inactive
        // only the active side reacts.
        a.SendMessage(message, b.GetComponent<Collider>());
        b.SendMessage(message, a.GetComponent<Collider>());
        Engine.Frame();
    }

    static void Show(GameObject o)
    {
        Console.WriteLine($"{o.name}: active {o.activeInHierarchy}, position {o.transform.position}");
        // Lists each component's public fields, leaving out those declared on UnityEngine.Object,
        // such as name.
        foreach (var c in o.Components.Where(c => c is not Transform))
            Console.WriteLine($"  {c.GetType().Name}: " + string.Join(", ", c.GetType().GetFields().Where(f => f.DeclaringType != typeof(UnityEngine.Object)).Select(f => $"{f.Name} {Text(f.GetValue(c))}")));
    }

    /// <summary>
    /// A destroyed object prints as null through its overloaded ==. The string case must stay
    /// before IEnumerable, or a string would print as a list of characters.
    /// </summary>
    static string Text(object value) => value switch
    {
        null => "null",
        UnityEngine.Object o when o == null => "null",
        string s => "\"" + s.Replace("\n", "\\n") + "\"",
        IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Text)) + "]",
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => value.ToString(),
    };
}
