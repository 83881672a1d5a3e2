using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// One device state (Device.Current, the master server's host list) is shared by the process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game as the example does: commands on devices A and B, then asserts on what the scripts computed.</summary>
public abstract class Play : IDisposable
{
    protected readonly Player player = new Player();
    protected Device A => player["A"];
    protected Device B => player["B"];

    /// <summary>
    /// Sets the invariant culture so that decimals such as "0.05" do not depend on the machine's
    /// locale.
    /// </summary>
    protected Play() { CultureInfo.CurrentCulture = CultureInfo.InvariantCulture; }

    /// <summary>Runs example commands; each must be possible.</summary>
    protected void Run(params string[] lines)
    {
        foreach (var line in lines)
        {
            var output = player.Command(line);
            // Empty output means the command was possible. Any text is reported with the failing
            // line.
            Assert.True(output == "", line + ": " + output);
        }
    }

    /// <summary>
    /// A missing key reads as "", which tests use for "never stored".
    /// </summary>
    protected static string Pref(Device d, string key) =>
        d.Prefs.TryGetValue(key, out var v) ? Convert.ToString(v, CultureInfo.InvariantCulture) : "";

    protected static void Set(Device d, string key, object value) => d.Do(() =>
    {
        // The value's runtime type picks the PlayerPrefs setter. Anything other than int or float
        // must be a string.
        if (value is int i) PlayerPrefs.SetInt(key, i);
        else if (value is float f) PlayerPrefs.SetFloat(key, f);
        else PlayerPrefs.SetString(key, (string)value);
    });

    protected static List<string> Buttons(Device d) => d.Screen.Where(x => x.Kind == "button").Select(x => x.Label).ToList();
    /// <summary>
    /// Returns null when no object has that name.
    /// </summary>
    protected static GameObject Find(Device d, string name) => d.SceneObjects.FirstOrDefault(o => o.name == name);
    protected static List<GameObject> All(Device d, string name) => d.SceneObjects.Where(o => o.name == name).ToList();

    public void Dispose()
    {
        // Quits every device, so state from one test does not carry into the next.
        foreach (var d in player.Devices.Values) d.Do(Application.Quit);
    }
}
