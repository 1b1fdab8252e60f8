// Test helpers: a new game at a given stage, built by the example's scene builder, and the
// example's commands to drive it.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    /// <summary>Clears the game's static state, as a fresh process would have it, and starts scene 1.</summary>
    public static void New(int career = 0)
    {
        foreach (var f in typeof(GameManager).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
            if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? System.Activator.CreateInstance(f.FieldType) : null);
        Time.timeScale = 1;
        UnityEngine.Advertisements.Advertisement.ready = Heyzap.HZInterstitialAd.available = false;
        UnityEngine.Advertisements.Advertisement.shown = Heyzap.HZInterstitialAd.shown = 0;
        admob.Admob.Instance().banners.Clear();
        ControlFreak2.CF2Input.held.Clear();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Career", career);
        Scene1.Play();
    }

    public static void Do(params string[] lines)
    {
        foreach (var line in lines) Program.Execute(line);
    }

    public static GameObject Find(string name) => Program.Find(name);
    public static string At(string name) => Find(name).transform.position.ToString();
    public static T Get<T>(string name) where T : class => Find(name).GetComponent<T>();
}
