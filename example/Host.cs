/*
 * Run splits a line into words and acts by the first word: wait, show and prefs act at once and
 * return, while the other commands change Input, set a Dropdown or message the MonoBehaviours of a
 * named object, then fall through to the frame that lets the scripts react. Every object lookup
 * goes through Named, so an unknown name throws ArgumentException, which Main prints to standard
 * error before reading the next line. Start must come first, since it registers the scenes and
 * loads scene 0.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start of the game: loads scene 0, then turns each typed line into a tap, a key, a touch or
/// a physics event, and runs a frame after it. At the end of input (or on quit) it saves PlayerPrefs.
/// </summary>
public static class Host
{
    public static void Main()
    {
        PlayerPrefs.Load();
        Start();
        string line;
        // A Quit call during a frame sets Application.quit, so the loop stops before reading
        // another line.
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            try { Run(line); }
            catch (Exception e) { Console.Error.WriteLine(e.Message); }
        }
        PlayerPrefs.Save();
    }

    public static void Start()
    {
        Scenes.Register();
        Player.Load(0);
        Player.Frame();
    }

    public static void Run(string line)
    {
        // A null separator splits on any whitespace, and empty entries are dropped, so a blank
        // line gives no words.
        var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        switch (words[0])
        {
            case "wait":
                // Seconds become whole frames: if frameTime were 0.02, "wait 0.5" runs 25 frames;
                // zero or a negative time runs none.
                for (int i = (int)Math.Round(Number(words[1]) / Player.frameTime); i > 0; i--) Player.Frame();
                return;
            case "show":
                Show(words[1]);
                return;
            case "pick":
                Named(words[1]).GetComponent<Dropdown>().value = (int)Number(words[2]);
                break;
            case "prefs":
                foreach (var p in PlayerPrefs.values) Console.WriteLine(p.Key + " = " + p.Value);
                return;
            case "key":
                Input.keysDown.Add(Enum.Parse<KeyCode>(words[1]));
                break;
            case "mouse":
                Input.mousePosition = new Vector3(Number(words[2]), Number(words[3]), 0);
                if (words[1] == "down") Input.buttonsDown.Add(0);
                if (words[1] == "up") Input.buttonsUp.Add(0);
                break;
            case "touch":
                // The phase name ignores case, a missing delta pair gives zero, and the array
                // holds this one touch only.
                Input.touches = new[] { new Touch {
                    phase = Enum.Parse<TouchPhase>(words[1], true),
                    position = new Vector2(Number(words[2]), Number(words[3])),
                    deltaPosition = words.Length > 5 ? new Vector2(Number(words[4]), Number(words[5])) : new Vector2(0, 0) } };
                break;
            case "enter":
            case "stay":
            case "exit":
                // "enter" becomes "OnTriggerEnter"; the argument is the other object's first
                // Collider, or null if it has none.
                Send(words[1], "OnTrigger" + char.ToUpper(words[0][0]) + words[0].Substring(1), Named(words[2]).GetComponent<Collider>());
                break;
            case "hit":
                Send(words[1], "OnCollisionEnter", new Collision { gameObject = Named(words[2]) });
                break;
            default:
                Tap(words[0], words[1], words.Skip(2).ToArray());
                break;
        }
        // A scene loaded at the end of the frame gets its Start in the next one.
        if (Player.Frame()) Player.Frame();
    }

    /// <summary>
    /// Invariant culture, so "0.5" parses the same under any locale.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    /// <summary>The live object of that name, an active one first.</summary>
    static GameObject Named(string name)
    {
        // Active objects sort first, and OrderBy is stable, so ties keep their Player.objects
        // order; unlike GameObject.Find, inactive objects are still found.
        return Player.objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault()
            ?? throw new ArgumentException("no object " + name);
    }

    static void Send(string target, string method, params object[] args)
    {
        foreach (var b in Named(target).GetComponents<MonoBehaviour>()) Player.Send(b, method, args);
    }

    /// <summary>A tap, as a Button's onClick calls its handler: each argument as the handler's parameter takes it.</summary>
    static void Tap(string target, string method, string[] words)
    {
        foreach (var b in Named(target).GetComponents<MonoBehaviour>())
        {
            var m = b.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            // Components without the method, or whose method takes a different count of arguments,
            // are skipped silently.
            if (m == null || m.GetParameters().Length != words.Length) continue;
            // GameObject and Button parameters are looked up by name; others are converted, so "3"
            // becomes 3 for an int parameter.
            var args = m.GetParameters().Select((p, i) =>
                p.ParameterType == typeof(GameObject) ? Named(words[i])
                : p.ParameterType == typeof(Button) ? Named(words[i]).GetComponent<Button>()
                : Convert.ChangeType(words[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            Player.Send(b, method, args);
        }
    }

    static void Show(string name)
    {
        var go = Named(name);
        var text = go.GetComponent<Text>();
        var image = go.GetComponent<Image>();
        // image.sprite is tested through Object's bool conversion, false for a null or destroyed
        // sprite; disabled behaviours are listed as "off TypeName".
        Console.WriteLine(name + ": " + (go.activeInHierarchy ? "active" : "inactive")
            + (text != null ? " text \"" + text.text + "\"" : "")
            + (image != null && image.sprite ? " sprite " + image.sprite.name : "")
            + " position " + go.transform.position + " rotation " + go.transform.localEulerAngles
            + string.Concat(go.GetComponents<MonoBehaviour>().Where(b => !b.enabled).Select(b => " off " + b.GetType().Name)));
    }
}
