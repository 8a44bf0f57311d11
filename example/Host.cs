/*
 * Drives the game from typed lines in place of the engine. Start registers the scenes and prefabs,
 * loads the menu and runs frames. Do turns each line into a touch, a button press or method call,
 * a timed run of frames, or a printout of the active object tree. Touches and clicks each end with
 * exactly one frame, so scripts see them in that frame's updates. Find is public and picks the nth
 * active object of a name for callers outside this class.
 */
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine player's part: starts the menu and turns typed lines into touches, clicks and frames.
/// </summary>
public static class Host
{
    /// <summary>Loads the menu; setUp may change it, as the editor holds it, before it starts.</summary>
    public static void Start(Action setUp = null)
    {
        // Must precede LoadSceneAsync, because "menu" is known to SceneManager only once Scenes
        // has registered its builder.
        Scenes.Register();
        SceneManager.LoadSceneAsync("menu");
        // setUp runs between two frames, so it sees what the first frame produced, and the second
        // frame runs with its changes.
        PlayerLoop.Frame();
        setUp?.Invoke();
        PlayerLoop.Frame();
        Console.WriteLine("persistentDataPath: " + Application.persistentDataPath);
    }

    /// <summary>touch X Y | move X Y | click NAME [METHOD [ARG]] | wait SECONDS | look</summary>
    public static void Do(string line)
    {
        // Empty entries are dropped, so "touch  10 20" still gives three words and a blank line
        // prints nothing.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        Console.WriteLine("> " + line);
        switch (words[0])
        {
            // A wrong word count falls through to default and prints the usage line; for example,
            // "touch 10" with two words matches no case.
            case "touch" when words.Length == 3:
            case "move" when words.Length == 3:
                var phase = words[0] == "touch" ? TouchPhase.Began : TouchPhase.Moved;
                Input.touches = new[] { new Touch { phase = phase, position = new Vector2(Number(words[1]), Number(words[2])) } };
                PlayerLoop.Frame();
                break;
            case "click" when words.Length >= 2:
                // Missing words come back as null: "click Play" presses a button, while "click
                // StartMenager LevelPlayFrom 2" calls a method; words after the fourth are
                // ignored.
                Click(words[1], words.ElementAtOrDefault(2), words.ElementAtOrDefault(3));
                PlayerLoop.Frame();
                break;
            case "wait" when words.Length == 2:
                PlayerLoop.Run(Number(words[1]));
                break;
            case "look":
                // Only root objects start the walk; Look then descends into active children.
                foreach (var root in PlayerLoop.ActiveObjects().Where(g => g.transform.parent == null)) Look(root, 0);
                break;
            default:
                Console.WriteLine("lines: touch X Y | move X Y | click NAME [METHOD [ARG]] | wait SECONDS | look");
                break;
        }
    }

    /// <summary>
    /// The invariant culture makes "1.5" parse the same under any locale; bad text throws, and
    /// Program prints the message.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>The active object of that name; NAME#2 is the second of them.</summary>
    public static GameObject Find(string name)
    {
        var parts = name.Split('#');
        // "Urun#2" gives nth 2 and index 1, the second match in ActiveObjects order; fewer
        // matches, or "#0" with index -1, give null from ElementAtOrDefault.
        int nth = parts.Length > 1 ? int.Parse(parts[1]) : 1;
        return PlayerLoop.ActiveObjects().Where(g => g.name == parts[0]).ElementAtOrDefault(nth - 1);
    }

    static void Click(string name, string method, string argument)
    {
        var target = Find(name);
        if (target == null)
        {
            Console.WriteLine("no active object " + name);
        }
        else if (method == null)
        {
            var button = target.GetComponent<Button>();
            // A button that is not interactable is refused, as the shop does for prices above the
            // money.
            if (button != null && button.interactable) button.onClick.Invoke();
            else Console.WriteLine(name + " can't be clicked");
        }
        else
        {
            // Takes the first MonoBehaviour on the object that has a public method of that name;
            // overloads of one name make GetMethod throw.
            var call = target.GetComponents<MonoBehaviour>().Select(s => (script: s, info: s.GetType().GetMethod(method)))
                .FirstOrDefault(c => c.info != null);
            if (call.info == null)
            {
                Console.WriteLine($"no method {method} on {name}");
                return;
            }
            var parameters = call.info.GetParameters()
                .Select(p => Convert.ChangeType(argument ?? "0", p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            call.info.Invoke(call.script, parameters);
        }
    }

    static void Look(GameObject go, int depth)
    {
        var text = go.GetComponent<TMP_Text>();
        // Indents two spaces per depth and adds the quoted text when the object has a TMP_Text.
        Console.WriteLine(new string(' ', depth * 2) + go.name + " " + go.transform.position
            + (text != null ? " \"" + text.text + "\"" : ""));
        for (int i = 0; i < go.transform.childCount; i++)
            if (go.transform.GetChild(i).gameObject.activeSelf) Look(go.transform.GetChild(i).gameObject, depth + 1);
    }
}
