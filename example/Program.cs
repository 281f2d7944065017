// The start: does the engine's part for the game's scripts. It opens a scene of the build, then reads
// the player's input as typed commands, one a line, and runs one frame of 1/50 s after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Frame length of 0.02 s. A wait of s seconds runs round(s / 0.02) frames, so wait 1.1 runs
    /// 55.
    /// </summary>
    const float Step = 1f / 50;

    public static void Main(string[] args)
    {
        Open(args.Length > 0 ? args[0] : "Selection MLB");
        string line;
        // The loop ends when a script calls Application.Quit, which sets Engine.quit, or when
        // input runs out and ReadLine gives null.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                // Only errors in the typed line are reported and skipped: a missing word gives
                // IndexOutOfRangeException, a bad number FormatException, and an unknown key or
                // inactive object ArgumentException.
                Command(line);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("unknown command: " + line + " (" + e.Message + ")");
            }
        }
    }

    public static void Open(string scene)
    {
        // The list is filled only once, so a later Open keeps it; index 0 is the menu and 1 the
        // levels, as Application.loadedLevel reports them.
        if (SceneManager.buildScenes.Count == 0)
        {
            SceneManager.buildScenes.Add(("Selection MLB", Scenes.Menu));
            SceneManager.buildScenes.Add(("Levels", Scenes.Level));
        }
        Engine.quit = false;
        SceneManager.LoadScene(scene);
        // LoadScene only marks the scene; this frame builds it and sends Awake and Start, so the
        // scene's first Update comes with the next command.
        Engine.Frame(Step);
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "wait":
                // Returns before the frame below, so wait 1 is exactly 50 frames; a wait under
                // 0.01 s runs none.
                for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Step); i > 0; i--) Engine.Frame(Step);
                return;
            case "key":
                // Frame clears keysDown at its end, so the key counts as pressed only in the frame
                // that follows.
                Engine.keysDown.Add(Enum.Parse<KeyCode>(words[1]));
                break;
            case "enter":
            case "exit":
                // The first name is the trigger's object and the second the object whose collider
                // enters or leaves; both must be active.
                Trigger(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", Active(words[1]), Active(words[2]));
                break;
            case "show":
                Show();
                break;
            default:
                Button(words);
                break;
        }
        // Every other command, show included, is followed by one frame, so its effects are in
        // place before the next line.
        Engine.Frame(Step);
    }

    static GameObject Active(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    // The physics' part: the object's collider enters or leaves the trigger.
    static void Trigger(string message, GameObject trigger, GameObject other)
    {
        // The list is copied so a handler that adds a component cannot break the loop; scripts
        // without the message are skipped, and null is passed if other has no Collider.
        foreach (MonoBehaviour script in trigger.components.OfType<MonoBehaviour>().ToList())
            Engine.Send(script, message, BindingFlags.NonPublic, other.GetComponent<Collider>());
    }

    // A button: the public method of that script on an active object; a number is passed as an int,
    // another word as the transform of the object of that name.
    static void Button(string[] words)
    {
        string[] names = words[0].Split('.');
        Component script = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
            .FirstOrDefault(c => c.GetType().Name == names[0]);
        // At most one argument is passed: a word that is not an int must name an active object,
        // and any further words are ignored.
        object[] args = words.Length < 2 ? new object[0]
            : new object[] { int.TryParse(words[1], out int number) ? number : Active(words[1]).transform };
        if (script == null || names.Length != 2) Console.WriteLine("no active " + words[0]);
        else if (!Engine.Send(script, names[1], BindingFlags.Public, args)) Console.WriteLine(names[0] + " has no button " + names[1]);
    }

    static void Show()
    {
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            List<string> state = new List<string>();
            foreach (Component c in o.components)
            {
                // Text is tested before the general Behaviour case, so a disabled Text still shows
                // its text rather than off.
                if (c is Text text) state.Add("text \"" + text.text + "\"");
                else if (c is Image image) state.Add($"image {(image.enabled ? "on" : "off")} fill {image.fillAmount:0.00}");
                else if (c is Animator animator) state.AddRange(animator.flags.Select(f => f.Key + " " + f.Value));
                else if (c is Rigidbody body) state.Add(body.isKinematic ? "held" : "free");
                else if (c is Behaviour b && !b.enabled) state.Add(c.GetType().Name + " off");
            }
            if (!o.transform.position.Equals(default(Vector3))) state.Add("at " + o.transform.position);
            Console.WriteLine(o.name + (state.Count > 0 ? ": " + string.Join(", ", state) : ""));
        }
        Console.WriteLine("timeScale " + Time.timeScale);
        Console.WriteLine("PlayerPrefs " + string.Join(", ", PlayerPrefs.saved.Select(p => p.Key + " " + p.Value)));
    }
}
