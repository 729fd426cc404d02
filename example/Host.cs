/*
 * Turns text commands into engine calls and prints what the scene shows. Start must run before
 * Execute: it resets the engine, sets the device language, builds the scene through SceneBuilder,
 * loads it and runs one frame. Execute splits a line into words, skips blank and "#" lines and
 * dispatches on the first word. Commands that act on input, objects or time advance frames so
 * their effects appear; net, show and prefs do not. call reaches methods by reflection with
 * arguments converted from text, and show prints the active hierarchy. A missing argument or
 * object throws ArgumentException, which Program's loop prints before it reads the next line.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the game: builds and loads the scene, then plays typed commands.
/// </summary>
public static class Host
{
    public static void Start(SystemLanguage language)
    {
        Engine.Reset();
        // The language is set before the scene is built and loaded, so components that read it
        // while loading see the chosen value.
        Application.systemLanguage = language;
        SceneBuilder.Build();
        Engine.LoadScene();
        Engine.Frame();
    }

    /// <summary>Plays one command line; what it shows is written to output.</summary>
    public static void Execute(string line, TextWriter output)
    {
        // A null separator splits on any whitespace, and RemoveEmptyEntries drops the gaps, so "
        // frames   3 " gives ["frames", "3"].
        var words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        // Asking for a word past the end throws with the whole line in the message instead of an
        // index error.
        string Arg(int i) => i < words.Length ? words[i] : throw new ArgumentException("missing argument: " + line);
        switch (words[0])
        {
            case "frames":
                Engine.Frames(int.Parse(Arg(1)));
                break;
            case "wait":
                // Seconds become a whole number of frames, rounded up. The 0.001 keeps float error
                // from adding a frame: with a frameTime of 0.02, "wait 0.1" may divide to
                // 5.0000001, which drops below 5 after the subtraction and so rounds up to 5, not
                // 6.
                Engine.Frames((int)Math.Ceiling(float.Parse(Arg(1), CultureInfo.InvariantCulture) / Time.frameTime - 0.001));
                break;
            case "key":
                // Key names match the KeyCode members without regard to case, so "space" and
                // "Space" both parse; an unknown name throws ArgumentException.
                Engine.PressKey(Enum.Parse<KeyCode>(Arg(1), true));
                Engine.Frame();
                break;
            case "tap":
                Gesture(0f);
                break;
            case "swipe":
                // Only the word "left" moves the finger 300 to the left; any other word moves it
                // 300 to the right.
                Gesture(Arg(1) == "left" ? -300f : 300f);
                break;
            case "orient":
                Input.deviceOrientation = Enum.Parse<DeviceOrientation>(Arg(1), true);
                Engine.Frame();
                break;
            case "net":
                // Any word other than "off" makes the network reachable. No frame runs here, so
                // the change shows on the next command that advances time.
                Application.internetReachability = Arg(1) == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                break;
            case "focus":
                // Focus is lost and then regained before one frame runs, so the game goes through
                // both changes.
                Engine.Focus(false);
                Engine.Focus(true);
                Engine.Frame();
                break;
            case "trigger":
                Engine.Trigger(Required(Arg(1)), Arg(2));
                Engine.Frame();
                break;
            case "call":
                // The raw line goes along so that a last text parameter can take the rest of the
                // line with its spacing intact. The arguments are the words after the command, the
                // object path and the method name.
                var result = Call(Required(Arg(1)), Arg(2), line, words.Skip(3).ToArray());
                // A void method, or a call whose method threw, gives null, and then nothing is
                // printed.
                if (result != null) output.WriteLine(result);
                Engine.Frame();
                break;
            case "show":
                // Without a path the dump starts at Canvas, the root of the screens.
                Show(Required(words.Length > 1 ? words[1] : "Canvas").transform, 0, output);
                break;
            case "prefs":
                foreach (var p in PlayerPrefs.All()) output.WriteLine(p.Key + " = " + p.Value);
                break;
            default:
                output.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    /// <summary>
    /// Find's null becomes an ArgumentException naming the path, which the command loop prints.
    /// </summary>
    static GameObject Required(string path) => Engine.Find(path) ?? throw new ArgumentException("no object " + path);

    /// <summary>A finger down at the screen's middle, moved sideways by dx when dx is not 0, then up.</summary>
    static void Gesture(float dx)
    {
        var start = new Vector2(540, 960);
        Engine.Touch(TouchPhase.Began, start);
        Engine.Frame();
        // A tap has no Moved phase: the finger goes down and comes up at the same point, and each
        // phase gets its own frame.
        if (dx != 0f)
        {
            Engine.Touch(TouchPhase.Moved, start + new Vector2(dx, 0));
            Engine.Frame();
        }
        Engine.Touch(TouchPhase.Ended, start + new Vector2(dx, 0));
        Engine.Frame();
    }

    /// <summary>A button's or an animation event's call: the first behaviour of the object that has
    /// the method, else its button's click (Invoke), else the object itself (SetActive). A last text
    /// parameter takes the rest of the line. Returns what the method returns.</summary>
    static object Call(GameObject target, string method, string line, string[] args)
    {
        // Candidates are searched in this order: each behaviour in component order, then the
        // Button's onClick event if there is a Button, then the GameObject. The null filter runs
        // before the GameObject is appended, so a missing Button or a null behaviour simply drops
        // out.
        var candidates = target.GetComponents<MonoBehaviour>().Cast<object>()
            .Append(target.GetComponent<Button>()?.onClick).Where(c => c != null).Append(target);
        foreach (var obj in candidates)
        {
            // Non-public instance methods count as well. The first method with the name whose
            // parameters pass Fits is taken, so overloads are chosen by the order GetMethods
            // returns them.
            var m = obj.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == method && Fits(x.GetParameters(), args));
            if (m == null) continue;
            var ps = m.GetParameters();
            var values = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                // When a final string parameter has more words waiting, the regex skips 3 + i
                // words and keeps the rest. For "call Canvas/Label SetText hello big world" and
                // SetText(string), i is 0, so "call", the path and the name are skipped and the
                // parameter gets "hello big world". Parameters past the given words take their
                // defaults, enums parse without regard to case, and other types convert with the
                // invariant culture, so "1.5" becomes 1.5f.
                if (i == ps.Length - 1 && ps[i].ParameterType == typeof(string) && args.Length > ps.Length)
                    values[i] = Regex.Match(line, @"^\s*(?:\S+\s+){" + (3 + i) + @"}(.*)$").Groups[1].Value.TrimEnd();
                else if (i >= args.Length) values[i] = ps[i].DefaultValue;
                else values[i] = ps[i].ParameterType.IsEnum ? Enum.Parse(ps[i].ParameterType, args[i], true)
                    : Convert.ChangeType(args[i], ps[i].ParameterType, CultureInfo.InvariantCulture);
            }
            try
            {
                // Conversion errors above are not caught here. They reach Program, which prints
                // FormatException and InvalidCastException messages.
                return m.Invoke(obj, values);
            }
            catch (TargetInvocationException e)
            {
                // An exception from inside the called method is unwrapped, kept in
                // Engine.exceptions and logged. The null return lets the command continue and run
                // its frame.
                Engine.exceptions.Add(e.InnerException);
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + method + ")");
                return null;
            }
        }
        // Reached only when no candidate has a method of that name that fits the arguments.
        throw new ArgumentException("no method " + method + " on " + target.name);
    }

    /// <summary>
    /// Parameters fit in three cases: the counts match, extra words are absorbed by a final string
    /// parameter, or every parameter past the given words has a default. Every parameter must also
    /// be primitive, an enum or a string. For M(int a, bool b = true), "3" fits with b true, and "3
    /// false" fits too.
    /// </summary>
    static bool Fits(ParameterInfo[] ps, string[] args) =>
        (args.Length == ps.Length || (args.Length > ps.Length && ps.Length > 0 && ps[ps.Length - 1].ParameterType == typeof(string))
         || (args.Length < ps.Length && ps.Skip(args.Length).All(p => p.HasDefaultValue)))
        && ps.All(p => p.ParameterType.IsPrimitive || p.ParameterType.IsEnum || p.ParameterType == typeof(string));

    /// <summary>The active objects as an indented tree, each Text's text and font, each Image's
    /// sprite and each Button's state; world objects with their position, scaled objects with their
    /// scale, cameras with their size.</summary>
    static void Show(Transform t, int depth, TextWriter output)
    {
        // An inactive object is skipped together with all of its children.
        if (!t.gameObject.activeInHierarchy) return;
        var text = t.GetComponent<Text>();
        var image = t.GetComponent<Image>();
        var button = t.GetComponent<Button>();
        var camera = t.GetComponent<Camera>();
        // The root's name decides whether a position is printed: objects under the root named
        // Canvas show none, and world objects show their world position.
        var root = t;
        while (root.parent != null) root = root.parent;
        // Line breaks in a Text are written as \n, so each object stays on one output line. The
        // camera size uses the invariant culture with two decimals.
        output.WriteLine(new string(' ', depth * 2) + t.gameObject.name
            + (text != null ? " \"" + text.text.Replace("\n", "\\n") + "\"" : "")
            + (text != null && text.font != null ? " font " + text.font.name : "")
            + (image != null && image.sprite != null ? " sprite " + image.sprite.name : "")
            + (button != null ? (button.interactable ? " [button]" : " [button off]") : "")
            + (root.gameObject.name != "Canvas" ? " at " + t.position : "")
            + (t.localScale != Vector3.one ? " scale " + t.localScale : "")
            + (camera != null ? " size " + camera.orthographicSize.ToString("0.00", CultureInfo.InvariantCulture) + (camera.orthographic ? "" : " perspective") : ""));
        // Each level of depth adds two spaces of indent.
        foreach (Transform child in t) Show(child, depth + 1, output);
    }
}
