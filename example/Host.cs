// The example host: it does the Unity engine's part of starting the game. It registers the scenes in
// build order, lays each one out as the editor would (Scenes.cs), loads MainMenu and reads commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Game seconds per simulated frame: "wait 3.1" runs Math.Round(3.1 / 0.02) = 155 frames, and
    /// "key" runs exactly one.
    /// </summary>
    const float FrameStep = 0.02f;

    public static void Main()
    {
        Start();
        string line;
        // Ends when a script's Application.Quit sets Engine.quit, or when standard input runs out.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Execute(line);
        }
    }

    public static void Start()
    {
        // Scenes and layout must be set first, because LoadLevel looks the name up in
        // Engine.scenes. LoadLevel only marks the scene pending, and Engine.Load builds it and
        // runs Awake and Start.
        Engine.scenes = Scenes.BuildOrder.ToList();
        Engine.layout = Scenes.Layout;
        Engine.quit = false;
        Application.LoadLevel("MainMenu");
        Engine.Load();
    }

    public static void Execute(string line)
    {
        string[] word = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (word.Length == 0 ? string.Empty : word[0])
            {
                case "":
                    break;
                case "click":
                    Click(word[1].Split('.'), word.Length > 2 ? word[2] : null);
                    break;
                case "key":
                    // Input.pressed holds the key for this one frame, since Engine.Frame clears it
                    // at the end. An unknown key name makes Enum.Parse throw ArgumentException,
                    // which the catch below reports.
                    Input.pressed.Add((KeyCode)Enum.Parse(typeof(KeyCode), word[1]));
                    Engine.Frame(FrameStep);
                    break;
                case "wait":
                    for (int i = (int)Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) / FrameStep); i > 0; i--)
                    {
                        Engine.Frame(FrameStep);
                    }
                    break;
                case "enter":
                case "exit":
                    // Sends the message to each script on the zone object, with the other object's
                    // collider, or null if it has none.
                    Find(word[1]).SendMessage(word[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", Find(word[2]).GetComponent<Collider>());
                    break;
                case "show":
                    Show(word.Length > 1 ? Find(word[1]) : null);
                    break;
                case "prefs":
                    foreach (var pref in PlayerPrefs.values)
                    {
                        Console.WriteLine(pref.Key + " " + pref.Value);
                    }
                    break;
                default:
                    throw new ArgumentException("unknown command");
            }
            // A scene asked for during the command, such as by a level button, is loaded here,
            // before the next command is read.
            Engine.Load();
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
        {
            // Only input errors land here; exceptions thrown inside script methods are already
            // printed by Engine.Guard.
            Console.WriteLine("Error: " + e.Message + ". Commands: click Script.Method [arg], key Escape, wait S, enter Zone Object, exit Zone Object, show [Object], prefs");
        }
    }

    /// <summary>A UI button: calls the public method on the active script, with a number or an object.</summary>
    static void Click(string[] target, string arg)
    {
        // Takes the first match in object creation order among active objects; the script's own
        // enabled flag is not checked.
        MonoBehaviour script = Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
            .OfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == target[0]);
        if (script == null || script.GetType().GetMethod(target[1]) == null)
        {
            throw new ArgumentException("no active " + string.Join(".", target));
        }
        int number;
        // "LevelButtonClicked 1" passes the int 1; a non-number such as "Bus" is looked up by name
        // and that object is passed.
        script.Call(target[1], arg == null ? null : int.TryParse(arg, out number) ? number : (object)Find(arg));
    }

    static GameObject Find(string name)
    {
        // Also finds hidden objects, unlike GameObject.Find.
        GameObject found = Engine.objects.FirstOrDefault(g => g.name == name);
        if (found == null)
        {
            throw new ArgumentException("no object " + name);
        }
        return found;
    }

    static void Show(GameObject shown)
    {
        if (shown == null)
        {
            Console.WriteLine("Scene " + Engine.scenes[Engine.loadedLevel] + ", Time.timeScale " + Mathf.Format(Time.timeScale));
            Console.WriteLine("Active: " + string.Join(", ", Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.name)));
            return;
        }
        Console.WriteLine(shown.name + (shown.activeInHierarchy ? " active" : " hidden") + (shown.tag == "Untagged" ? string.Empty : ", tag " + shown.tag));
        foreach (Component component in shown.components)
        {
            Console.WriteLine("  " + component);
        }
    }
}
