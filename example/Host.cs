/*
 * Runs the game as a console program: Main registers the scene builders, boots the engine into the
 * scene named by the first argument or Splash, then hands each line of standard input to Execute
 * until input ends. Execute splits a line into words and dispatches on the first one. The commands
 * drive the engine through frames, key presses, trigger messages and scene loads, and can call
 * script methods by reflection. Any exception a command throws is printed, and the loop reads the
 * next line. The two Show overloads and Value print either the visible canvas or one object's
 * public component values.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: does the host's part of the game. It loads a scene (default Splash) and reads typed
/// commands from standard input, one a line, until input ends.
/// </summary>
public static class Host
{
    /// <summary>
    /// The help text printed at start and after an unknown command; square brackets mark optional
    /// words.
    /// </summary>
    const string Commands = "run S, look NAME, key KEY, click NAME METHOD [ARG], on NAME, off NAME, "
        + "enter NAME OTHER, exit NAME OTHER, move NAME X Y Z, load SCENE, show [NAME]";

    public static void Main(string[] args)
    {
        // Must come before Boot: Load looks up builders in Engine.Scenes, and for an unregistered
        // name it only prints a message and builds nothing.
        Scenes.Register();
        Engine.Boot(args.Length > 0 ? args[0] : "Splash");
        Console.WriteLine("scene " + Engine.SceneName + "; commands: " + Commands);
        string line;
        // ReadLine returns null at end of input, which is the only way out of the loop.
        while ((line = Console.ReadLine()) != null)
        {
            // Missing words (IndexOutOfRangeException), bad numbers, unknown names and failed
            // conversions all end here, so one bad line does not stop the host.
            try
            {
                Execute(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    /// <summary>Runs one command; a new scene is printed. A wrong command throws.</summary>
    public static void Execute(string line)
    {
        // RemoveEmptyEntries lets several spaces separate words; a blank line yields no words, so
        // FirstOrDefault gives null and the command does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A scene can change through load, and also during run when a script's
        // SceneManager.LoadScene takes effect at the end of a frame; comparing names afterwards
        // reports either.
        string sceneBefore = Engine.SceneName;
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "run":
                // Engine.Run turns seconds into rounded 0.02 s frames, so run 1 is 50 frames.
                Engine.Run(Number(words[1]));
                break;
            case "look":
                // Takes the first object that carries ControllItems; in a scene without one, First
                // throws and the error is printed.
                ControllItems player = Engine.Objects.Select(g => g.GetComponent<ControllItems>()).First(c => c != null);
                player.RaycastTransform.LookAt(Find(words[1]).transform);
                break;
            case "key":
                // The word must match a KeyCode member name exactly, such as F. The press only
                // shows through Input.GetKeyDown during the next frame, so a run must follow.
                Engine.Press(Enum.Parse<KeyCode>(words[1]));
                break;
            case "click":
                // An optional fourth word becomes the method's single argument.
                Click(Find(words[1]), words[2], words.Length > 3 ? words[3] : null);
                break;
            case "on":
            case "off":
                Find(words[1]).SetActive(words[0] == "on");
                break;
            case "enter":
            case "exit":
                // Each object's scripts receive the message together with the other object's
                // collider.
                if (!Engine.Trigger(Find(words[1]), Find(words[2]), words[0] == "enter"))
                    Console.WriteLine("no trigger: both need to be active, with an enabled collider");
                break;
            case "move":
                Find(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                break;
            case "load":
                // Loads at once, unlike a script's SceneManager.LoadScene, which waits for the end
                // of the frame.
                Engine.Load(words[1]);
                break;
            case "show":
                if (words.Length > 1)
                    Show(Find(words[1]));
                else
                    Show();
                break;
            default:
                throw new ArgumentException("unknown command " + words[0] + "; commands: " + Commands);
        }
        if (Engine.SceneName != sceneBefore)
            Console.WriteLine("scene " + Engine.SceneName);
    }

    static GameObject Find(string name)
    {
        // Prefabs are taken out of the scene list, so they cannot be found by name here.
        return Engine.Find(name) ?? throw new ArgumentException("no object " + name + " in scene " + Engine.SceneName);
    }

    static float Number(string text)
    {
        // The invariant culture makes a dot the decimal separator whatever the machine's locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>A UI button: calls the public method of a script on the object, with an int or
    /// string argument if given.</summary>
    static void Click(GameObject target, string methodName, string argument)
    {
        // Scripts are tried in component order. The first one with a public method of that name,
        // taking one parameter if an argument was given and none otherwise, is called, and the
        // rest are skipped.
        foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
        {
            MethodInfo method = script.GetType().GetMethods()
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == (argument == null ? 0 : 1));
            if (method == null)
                continue;
            // The argument text is converted to the parameter's type, so click X M 3 passes the
            // int 3 to M(int).
            object[] args = argument == null ? null
                : new[] { Convert.ChangeType(argument, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            try
            {
                method.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                // An exception thrown inside the method arrives wrapped; the inner one is printed,
                // and the command still counts as handled.
                Console.WriteLine(e.InnerException.GetType().Name + " in " + script.GetType().Name + "." + methodName + ": " + e.InnerException.Message);
            }
            return;
        }
        throw new ArgumentException("no script on " + target.name + " has a public " + methodName + " taking " + (argument == null ? "nothing" : "one argument"));
    }

    /// <summary>The screen: every active object under the Canvas with its Text or fill.</summary>
    static void Show()
    {
        Console.WriteLine("scene " + Engine.SceneName);
        GameObject canvas = Engine.Find("Canvas");
        // When the Canvas is off, its children are inactive in hierarchy and none is listed, so
        // this line explains the empty list.
        if (canvas != null && !canvas.activeInHierarchy)
            Console.WriteLine("  (the Canvas is off)");
        // Lists active descendants of the Canvas in scene-list order. With no Canvas, canvas is
        // null, Under never matches and nothing is listed.
        foreach (GameObject item in Engine.Objects.Where(g => g != canvas && g.activeInHierarchy && Under(g, canvas)))
        {
            string text = item.GetComponent<UnityEngine.UI.Text>()?.text;
            UnityEngine.UI.Image image = item.GetComponent<UnityEngine.UI.Image>();
            Console.WriteLine("  " + item.name + (text == null ? "" : " \"" + text + "\"") + (image == null ? "" : " fill " + Value(image.fillAmount)));
        }
    }

    static bool Under(GameObject item, GameObject canvas)
    {
        for (Transform parent = item.transform.parent; parent != null; parent = parent.parent)
            if (parent.gameObject == canvas)
                return true;
        return false;
    }

    /// <summary>One object: its active state, position, and the public values of its components.</summary>
    static void Show(GameObject item)
    {
        // The text (parent off) marks an object whose own flag is on while an ancestor is off.
        Console.WriteLine(item.name + (item.activeSelf ? " on" : " off") + (item.activeSelf && !item.activeInHierarchy ? " (parent off)" : "")
            + ", at " + item.transform.position + ", tag " + item.tag + ", layer " + item.layer);
        foreach (Component component in item.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            Type type = component.GetType();
            // Reads public fields except name, plus public properties. Values typed as GameObject
            // or Component are dropped, which leaves plain values such as numbers, text, colours
            // and arrays.
            var values = type.GetFields().Where(f => f.Name != "name").Select(f => (f.Name, f.FieldType, Value: f.GetValue(component)))
                .Concat(type.GetProperties().Select(p => (p.Name, FieldType: p.PropertyType, Value: p.GetValue(component))))
                .Where(v => !typeof(GameObject).IsAssignableFrom(v.FieldType) && !typeof(Component).IsAssignableFrom(v.FieldType))
                .Select(v => v.Name + "=" + Value(v.Value));
            Console.WriteLine("  " + type.Name + ": " + string.Join(", ", values));
        }
    }

    static string Value(object value)
    {
        // Arrays print element by element, as [3 6 10 15 25] for ScoresLevel.
        if (value is Array array)
            return "[" + string.Join(" ", array.Cast<object>().Select(Value)) + "]";
        // Floats keep at most three decimals: 0.3333 prints as 0.333 and 1 prints as 1.
        if (value is float number)
            return number.ToString("0.###", CultureInfo.InvariantCulture);
        // A null value prints as none.
        return value == null ? "none" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
