using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the scene that the host builds, as a new start of the program: its own
/// PlayerPrefs file, the game's static fields as they were before any test, the log captured.
/// </summary>
public abstract class GameTest : IDisposable
{
    static Dictionary<FieldInfo, object> statics;
    readonly TextWriter console = Console.Out;
    readonly string prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        var fields = typeof(GameManager).Assembly.GetTypes()
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly && !f.DeclaringType.ContainsGenericParameters);
        if (statics == null) statics = fields.ToDictionary(f => f, f => f.GetValue(null));
        foreach (var p in statics) p.Key.SetValue(null, p.Value);
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
        Environment.SetEnvironmentVariable("DDNA_ENGAGE_FILE", null);
        Environment.SetEnvironmentVariable("STORE_PRICES_FILE", null);
        Engine.Reset();
        Console.SetOut(log);
    }

    /// <summary>A script's exception, which the engine only logs, fails the test.</summary>
    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefsFile);
        Assert.Empty(Engine.exceptions);
    }

    protected static void Start(SystemLanguage language = SystemLanguage.English) => Host.Start(language);

    /// <summary>Plays host commands; returns what they showed.</summary>
    protected static string Run(params string[] lines)
    {
        var output = new StringWriter();
        foreach (var line in lines) Host.Execute(line, output);
        return output.ToString();
    }

    /// <summary>Starts, lets the intro open the main menu, and lets the store answer.</summary>
    protected static void StartAtMenu(SystemLanguage language = SystemLanguage.English)
    {
        Start(language);
        Run("tap", "frames 2");
    }

    protected static T Get<T>(string path) where T : Component => Engine.Find(path).GetComponent<T>();

    protected static string Text(string path) => Get<UnityEngine.UI.Text>(path).text;

    protected static bool Active(string path) => Engine.Find(path) != null && Engine.Find(path).activeInHierarchy;
}
