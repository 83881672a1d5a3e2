// The Unity player's part: runs the game's devices and plays them from typed commands, printing what the
// screen shows. Commands come from standard input, or from the file named as the argument.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        var input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        var player = new Player();
        for (string line; (line = input.ReadLine()) != null;)
        {
            var output = player.Command(line);
            if (output != "") Console.WriteLine(output);
        }
    }
}

/// <summary>The devices of one run (A, and B once used) and the commands that play them.</summary>
public sealed class Player
{
    public readonly Dictionary<string, Device> Devices = new Dictionary<string, Device>();

    public Player() { _ = this["A"]; }

    /// <summary>The device of that name, made at its first use at the main menu, which it draws once.</summary>
    public Device this[string name]
    {
        get
        {
            if (Devices.TryGetValue(name, out var device)) return device;
            device = Devices[name] = Scenes.NewDevice(Devices.Count + 1);
            device.Frame();
            return device;
        }
    }

    /// <summary>Runs one command line; returns what it prints.</summary>
    public string Command(string line)
    {
        var hash = line.IndexOf('#');
        line = (hash >= 0 ? line.Substring(0, hash) : line).Trim();
        if (line == "") return "";
        var name = "A";
        if (line.Length > 1 && line[1] == ':' && char.IsUpper(line[0]))
        {
            name = line.Substring(0, 1);
            line = line.Substring(2).Trim();
        }
        var device = this[name];
        var space = line.IndexOf(' ');
        var verb = space < 0 ? line : line.Substring(0, space);
        var rest = space < 0 ? "" : line.Substring(space + 1).Trim();
        switch (verb)
        {
            case "click": return Click(device, rest);
            case "key":
                if (!Enum.TryParse(rest, out KeyCode key)) return $"no key {rest}";
                device.PressKey(key);
                Frames(1);
                return "";
            case "type":
                if (!device.Type(rest)) return "no open keyboard";
                Frames(1);
                return "";
            case "swipe":
                var x = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (x.Length != 2 || !float.TryParse(x[0], out var x1) || !float.TryParse(x[1], out var x2)) return "swipe takes X1 X2";
                Swipe(device, x1, x2);
                return "";
            case "wait":
                if (!float.TryParse(rest, out var seconds)) return "wait takes SECONDS";
                Frames((int)Math.Round(seconds * 40));
                return "";
            case "look": return Look(name, device);
            case "prefs":
                return string.Join("\n", rest.Split(' ', StringSplitOptions.RemoveEmptyEntries)
                    .Select(k => $"{k} = {(device.Prefs.TryGetValue(k, out var v) ? Convert.ToString(v, CultureInfo.InvariantCulture) : "")}"));
            default: return $"unknown command: {verb}";
        }
    }

    /// <summary>Runs every device for that many frames (40 a second); a device that loads a level in the last one
    /// runs one more, in which its new scene starts and draws.</summary>
    public void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            foreach (var d in Devices.Values.ToList())
            {
                var loads = d.Loads;
                d.Frame();
                if (i == count - 1 && d.Loads != loads) d.Frame();
            }
    }

    /// <summary>Clicks the button showing the label on the last frame, then runs a frame.</summary>
    public string Click(Device device, string label)
    {
        var button = device.Screen.FirstOrDefault(d => d.Kind == "button" && d.Label == label);
        if (button == null) return $"no button {label}";
        device.Click(button.Center);
        Frames(1);
        return "";
    }

    /// <summary>A finger across the screen at half height: down at x1, moving over eight frames, up at x2.</summary>
    public void Swipe(Device device, float x1, float x2)
    {
        float y = device.ScreenHeight / 2f;
        for (int i = 0; i <= 9; i++)
        {
            var phase = i == 0 ? TouchPhase.Began : i == 9 ? TouchPhase.Ended : TouchPhase.Moved;
            device.Touch(new Touch { phase = phase, position = new Vector2(x1 + (x2 - x1) * Math.Min(i, 8) / 8, y) });
            Frames(1);
        }
    }

    public static string Look(string name, Device device)
    {
        var lines = new List<string> { $"[{name}] {device.loadedLevelName}{(device.Quit ? " (quit)" : "")}" };
        foreach (var d in device.Screen)
            lines.Add(FormattableString.Invariant($"  {d.Kind} \"{d.Label}\" at ({d.Rect.x:0}, {d.Rect.y:0}){(d.Color.ToString() == "white" ? "" : " " + d.Color)}"));
        foreach (var o in device.SceneObjects)
        {
            var line = $"  {o.name} {o.transform.position}";
            var text = (o.GetComponent<Text>() is Text t ? t.enabled ? t.text : null : null) ?? (o.GetComponent<GUIText>()?.text);
            if (text != null) line += $" \"{text}\"";
            if (o.GetComponent<GUITexture>() is GUITexture g && g.enabled) line += FormattableString.Invariant($" width {g.pixelInset.width:0}");
            lines.Add(line);
        }
        return string.Join("\n", lines);
    }
}
