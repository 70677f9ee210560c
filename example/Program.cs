// The start: loads the game scene (or, with "demo", the notices demo scene), then reads standard
// input a line at a time as clicks and typing, lets time run, and prints what changed on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    class Item
    {
        public GameObject go;
        public string label;
        public string facet;
        public string value;
    }

    // Facets that move over many frames are shown once they have settled.
    static readonly string[] settling = { "pos", "volume" };

    public static int Main(string[] args)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        EngineLoop.logError = e => Console.WriteLine("  " + e.GetType().Name + ": " + e.Message);
        Scene.Load(args.Length > 0 && args[0] == "demo" ? 1 : 0);
        Console.WriteLine("buttons: " + string.Join(" ", Buttons()));
        Run(null);
        string line;
        while (!EngineLoop.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected)
            {
                Console.WriteLine("> " + line);
            }
            Run(line.Trim());
        }
        return 0;
    }

    static IEnumerable<string> Buttons()
    {
        return Scene.current.script.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            .Where(m => m.ReturnType == typeof(void) && m.GetParameters().Length == 0 && !m.IsSpecialName).Select(m => m.Name);
    }

    static void Run(string line)
    {
        Scene scene = Scene.current;
        List<Item> start = Snapshot();
        try
        {
            if (line != null)
            {
                Click(line);
            }
        }
        catch (Exception e)
        {
            EngineLoop.logError(e is TargetInvocationException ? e.InnerException : e);
        }
        if (Scene.current != scene)
        {
            Console.WriteLine("  scene loaded afresh");
            start = Snapshot();
        }
        List<Item> before = start;
        Action<float> show = t =>
        {
            List<Item> now = Snapshot();
            Print(before, now, false, t);
            before = now;
        };
        show(0);
        Scene.Settle(show);
        Print(start, Snapshot(), true, 0);
    }

    /// <summary>
    /// "name TEXT" types into the name field; "hero N" and "enemy N" click the N-th card of my
    /// side or the enemy's; any other line clicks the button bound to the scene script's method.
    /// </summary>
    static void Click(string line)
    {
        Scene scene = Scene.current;
        string[] words = line.Split(' ', 2);
        int n;
        if (words[0] == "name" && words.Length > 1)
        {
            scene.nameField.text = words[1];
        }
        else if ((words[0] == "hero" || words[0] == "enemy") && words.Length > 1 && int.TryParse(words[1], out n))
        {
            (words[0] == "hero" ? scene.myHeroes : scene.thatHeroes).GetChild(n - 1).GetComponent<SetHero>().ClickHero();
        }
        else if (Buttons().Contains(line))
        {
            scene.script.GetType().GetMethod(line, Type.EmptyTypes).Invoke(scene.script, null);
        }
        else if (line == "Quit")
        {
            Application.Quit();
        }
        else
        {
            Console.WriteLine("  no button " + line);
        }
    }

    static List<Item> Snapshot()
    {
        List<Item> items = new List<Item>();
        // A root moved under another object (the arrow parked on the camera) shows there.
        foreach (GameObject root in Scene.current.roots.Where(r => r.transform.parent == null))
        {
            Walk(root.transform, "", items);
        }
        return items;
    }

    static void Walk(Transform t, string path, List<Item> items)
    {
        GameObject go = t.gameObject;
        string label = path + go.name;
        if (go.name.EndsWith("(Clone)"))
        {
            label += "#" + (t.parent == null ? 1 : Enumerable.Range(0, t.parent.childCount).First(i => t.parent.GetChild(i) == t) + 1);
        }
        Action<string, string> add = (facet, value) => items.Add(new Item { go = go, label = label, facet = facet, value = value });
        add("active", go.activeSelf ? "opened" : "closed");
        if (!label.Contains("(Clone)"))
        {
            add("pos", "moved to " + t.position);
        }
        Text text = go.GetComponent<Text>();
        if (text != null)
        {
            add("text", text.text.Contains("\n") ? text.text.Replace("\n", "\n      | ") : text.text);
            // A text's colour shows against a background image.
            if (t.parent != null && t.parent.GetComponent<Image>() != null)
            {
                add("colour", "in " + Name(text.color));
            }
        }
        Image image = go.GetComponent<Image>();
        if (image != null)
        {
            add("image", "image " + (image.sprite == null ? "none" : image.sprite.name));
            add("colour", "colour " + Name(image.color));
        }
        AudioSource audio = go.GetComponent<AudioSource>();
        if (audio != null)
        {
            add("audio", audio.isPlaying ? "playing " + audio.clip.name : "stopped");
            add("volume", "volume " + audio.volume);
        }
        for (int i = 0; i < t.childCount; i++)
        {
            Walk(t.GetChild(i), label + "/", items);
        }
    }

    static string Name(Color c)
    {
        if (c.Equals(Color.white))
        {
            return "white";
        }
        if (c.Equals(Color.black))
        {
            return "black";
        }
        return "#" + string.Concat(new[] { c.r, c.g, c.b }.Select(v => ((int)Math.Round(v * 255)).ToString("X2")));
    }

    /// <summary>
    /// Prints objects added and removed (with what their tree shows), sounds played, and the
    /// facets that changed; settled asks for the facets that move over many frames instead.
    /// </summary>
    static void Print(List<Item> old, List<Item> now, bool settled, float t)
    {
        string when = t > 1.5f * Scene.frame ? "  [" + t.ToString("0.0") + " s] " : "  ";
        if (!settled)
        {
            Changed("- ", old, now, when);
            Changed("+ ", now, old, when);
            foreach (Item item in now.Where(i => i.facet == "audio"))
            {
                AudioSource audio = item.go.GetComponent<AudioSource>();
                foreach (AudioClip clip in audio.played)
                {
                    Console.WriteLine(when + "sound " + clip.name + " from " + item.label);
                }
                audio.played.Clear();
            }
        }
        Dictionary<(GameObject, string), string> was = old.ToDictionary(i => (i.go, i.facet), i => i.value);
        foreach (Item item in now)
        {
            string value;
            if (settling.Contains(item.facet) == settled && was.TryGetValue((item.go, item.facet), out value) && value != item.value)
            {
                Console.WriteLine(when + item.label + (item.facet == "text" ? ": " : " ") + item.value);
            }
        }
    }

    // Objects in items and not in others, each with the texts, images and colours of its tree.
    static void Changed(string sign, List<Item> items, List<Item> others, string when)
    {
        HashSet<GameObject> kept = new HashSet<GameObject>(others.Select(i => i.go));
        List<string> shown = new List<string>();
        foreach (Item item in items.Where(i => i.facet == "active" && !kept.Contains(i.go)))
        {
            if (!shown.Any(l => item.label.StartsWith(l + "/")))
            {
                shown.Add(item.label);
                IEnumerable<string> tree = items.Where(i => i.label == item.label || i.label.StartsWith(item.label + "/"))
                    .GroupBy(i => i.go, i => i.value)
                    .Select(g => string.Join(" ", g.Where(v => v != "opened" && v != "image none" && !v.StartsWith("moved"))));
                Console.WriteLine(when + sign + item.label + ": " + string.Join(" | ", tree.Where(v => v != "")));
            }
        }
    }
}
