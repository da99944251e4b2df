/*
 * Drives the game from typed commands: the constructor gives the engine the scene names and
 * Scenes.Build, and Run splits each line into words and picks a command by its first word and its
 * word count. Commands act on the game by running whole frames, filling the input tables, sending
 * messages, faking contacts or setting an animator state. Objects are looked up by walking the
 * active scene's roots depth first, and the two Show forms print either every active object or one
 * object's component members through Format. A failed command is reported on the output writer,
 * and the run goes on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example;

/// <summary>The command runner: the host's side of play, one typed command at a time.</summary>
public class Host
{
    readonly TextWriter output;

    /// <summary>Gives the engine the build list and the scene builder, and loads Main (build index 0).</summary>
    public Host(TextWriter output)
    {
        this.output = output;
        SceneManager.buildList = new[] { "Main", "Nivel1", "Bonus" };
        SceneManager.builder = Scenes.Build;
        SceneManager.LoadScene(0);
    }

    public void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            switch (words[0], words.Length)
            {
                case ("wait", 2):
                    // Each frame is 0.02 s of game time, so "wait 1" runs 50 frames and "wait 0.1"
                    // runs 5. A time of 0.01 s or less runs no frame, and the loop stops early if
                    // a frame makes the game quit.
                    for (int frames = (int)Math.Round(Number(words[1]) / 0.02); frames > 0 && !Application.hasQuit; frames--) Engine.Frame();
                    break;
                case ("down", 2): Input.Press(words[1]); break;
                case ("up", 2): Input.Release(words[1]); break;
                case ("axis", 3): Input.SetAxis(words[1], Number(words[2])); break;
                case ("call", 3): Need(words[1]).SendMessage(words[2]); break;
                // The fourth word becomes the message's argument: the object it names if there is
                // one, otherwise the word itself as a string. The cast lets ?? mix the two types.
                case ("call", 4): Need(words[1]).SendMessage(words[2], (object)Find(words[3]) ?? words[3]); break;
                case ("touch", 3): Physics.Touch(Need(words[1]), Need(words[2])); break;
                case ("play", 3): Need(words[1]).GetComponent<Animator>().Play(words[2]); break;
                case ("show", 1): Show(); break;
                case ("show", 2): Show(Need(words[1])); break;
                default: throw new FormatException("no such command");
            }
        }
        catch (Exception e)
        {
            // Parse errors, unknown objects and unknown commands all end up here as one line.
            // Exceptions thrown inside game methods reached through SendMessage are caught and
            // printed by the engine, so they never get here.
            output.WriteLine($"can't read \"{line}\": {e.Message}");
        }
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>An object of the active scene, shown or hidden, by name or by "Parent/Child" path; null if there is none.</summary>
    public static GameObject Find(string path) => All().FirstOrDefault(o => o.name == path || Path(o) == path);

    static GameObject Need(string path) => Find(path) ?? throw new ArgumentException($"no object {path}");

    static IEnumerable<GameObject> All() => SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(Tree);

    static IEnumerable<GameObject> Tree(GameObject root) =>
        Enumerable.Range(0, root.transform.childCount).SelectMany(i => Tree(root.transform.GetChild(i).gameObject)).Prepend(root);

    /// <summary>
    /// Joins names from the root down, for example "Ring2/Cube1". Find takes the first object whose
    /// bare name or path matches, so a name used more than once needs its full path.
    /// </summary>
    static string Path(GameObject o) => o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;

    void Show()
    {
        output.WriteLine(SceneManager.GetActiveScene().name);
        foreach (var o in All().Where(o => o.activeInHierarchy))
            output.WriteLine($"{Path(o)} {o.transform.position}" + (o.GetComponent<Text>() is Text text ? $" \"{text.text}\"" : ""));
    }

    void Show(GameObject o)
    {
        output.WriteLine(Path(o) + (o.activeInHierarchy ? "" : " (hidden)"));
        foreach (var component in o.GetComponents<Component>())
        {
            var type = component.GetType();
            // Reads the public instance fields and non-indexed properties. It drops those declared
            // on Component or Object (gameObject, transform, tag, name), which every component
            // shares. A getter that throws ends the command with an error report.
            var values = type.GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => (f.DeclaringType, f.Name, f.GetValue(component)))
                .Concat(type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0)
                    .Select(p => (p.DeclaringType, p.Name, p.GetValue(component))))
                .Where(v => v.DeclaringType.IsSubclassOf(typeof(Component)))
                .Select(v => $"{v.Name} {Format(v.Item3)}");
            output.WriteLine($"  {type.Name}: {string.Join(", ", values)}");
        }
    }

    /// <summary>
    /// String must come before IEnumerable, or it would print as a list of characters. Material
    /// must come before the general Object case so that its texture shows; a material with no
    /// _MainTex set prints as "Penguin (_MainTex null)".
    /// </summary>
    static string Format(object value) => value switch
    {
        null => "null",
        string text => $"\"{text}\"",
        Material material => $"{material.name} (_MainTex {Format(material.GetTexture("_MainTex"))})",
        UnityEngine.Object o => o.name,
        IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]",
        IFormattable number => number.ToString(null, CultureInfo.InvariantCulture),
        _ => value.ToString(),
    };
}
