/*
 * Drives the engine in Engine from typed lines. Start clears the engine, registers the scenes,
 * loads scene 0 and runs one frame. Main then reads a line, Run turns it into key presses and
 * frames, and Report describes what is live, until input ends or a script quits. Report empties
 * Engine.changed and moves soundsShown forward, so each report shows only what changed and sounded
 * since the previous one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The engine's part: boots the game, runs frames for typed commands and shows what a player would see.</summary>
public static class Game
{
    /// <summary>
    /// Count of one-shot clips on the playing music source already reported; Report lists only the
    /// clips past this count.
    /// </summary>
    static int soundsShown;

    public static void Start()
    {
        Engine.Reset();
        soundsShown = 0;
        Scenes.Register();
        Engine.LoadScene(0);
        Engine.Frame();
    }

    /// <summary>A key name presses it for one frame; "hold KEY SECONDS" holds it; "wait SECONDS" lets time pass.</summary>
    public static void Run(string command)
    {
        var words = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        bool wait = words[0] == "wait";
        KeyCode key = default;
        if (!wait && !Enum.TryParse<KeyCode>(words[0] == "hold" && words.Length > 1 ? words[1] : words[0], true, out key))
        {
            Console.WriteLine("unknown command: " + command);
            return;
        }
        // Press marks the key both pressed and held; Frame clears pressed after the first frame,
        // so GetKeyDown sees the key once while GetKey sees it until Release.
        if (!wait) Engine.Press(key);
        // The last word gives seconds, rounded to frames of FrameTime: "hold D 0.5" gives 30
        // frames, "wait 1" gives 60 and a bare key gives 1; a last word that is not a number makes
        // float.Parse throw.
        int frames = words.Length > 1 ? (int)Math.Round(float.Parse(words[^1]) / Engine.FrameTime) : 1;
        for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
        if (!wait) Engine.Release(key);
    }

    public static string Report()
    {
        var lines = new List<string>();
        var music = Engine.Live<AudioSource>().FirstOrDefault(source => source.isPlaying);
        var health = GameObject.Find("HealthCircle")?.GetComponent<Image>();
        var player = GameObject.Find("Player");
        var ship = UnityEngine.Object.FindObjectOfType<PlayerScript>();
        var camera = Camera.main;
        lines.Add($"[{string.Join(", ", Engine.loadedScenes.Where(i => i > 0).Select(i => (SceneList)i))}] music: {music?.clip.name}"
            + (health ? $" | health: {health.fillAmount:0.##}" : "") + (camera ? $" | camera: {camera.transform.position}" : "")
            + (player ? $" | Player: {player.transform.position}" : "") + (ship ? $" | {ship.gameObject.name}: {ship.transform.position}" : ""));
        foreach (var (name, text) in Engine.Live<Text>().Select(t => (t.gameObject.name, t.text)).Concat(Engine.Live<TextMesh>().Select(t => (t.gameObject.name, t.text))))
            if (text != "") lines.Add($"  {name}: {text}");
        // Engine.changed keeps each object's activeSelf from before its first change since the
        // last report; objects that are destroyed or back in that state drop out, and the rest
        // split into shown and hidden.
        var shown = Engine.changed.Where(c => c.Key && c.Key.activeSelf != c.Value).ToLookup(c => c.Key.activeSelf, c => c.Key);
        foreach (var group in shown)
            lines.Add((group.Key ? "  shown: " : "  hidden: ") + Counted(group.Select(go => go.name), name => group.Key ? " at " + group.First(go => go.name == name).transform.position : ""));
        Engine.changed.Clear();
        var oneShots = music ? music.oneShots : new List<AudioClip>();
        if (oneShots.Count > soundsShown) lines.Add("  sounds: " + Counted(oneShots.Skip(soundsShown).Select(c => c.name)));
        soundsShown = oneShots.Count;
        return string.Join(Environment.NewLine, lines);
    }

    /// <summary>
    /// Merges repeated names: Coin, Coin, Gem gives "Coin x2, Gem", and alone adds a suffix only to
    /// names seen once.
    /// </summary>
    static string Counted(IEnumerable<string> names, Func<string, string> alone = null) =>
        string.Join(", ", names.GroupBy(n => n).Select(n => n.Count() > 1 ? $"{n.Key} x{n.Count()}" : n.Key + alone?.Invoke(n.Key)));

    public static void Main()
    {
        Start();
        Console.WriteLine(Report());
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Run(line);
            Console.WriteLine(Report());
        }
    }
}
