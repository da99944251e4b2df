/*
 * Base for the game tests. Each instance resets shared static state and then starts a fresh Host.
 * The helpers find objects through Host.Find or through the active scene's root objects.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh through the start's own command runner.</summary>
public abstract class Play
{
    /// <summary>
    /// This field initializer runs before the derived constructors, so their Run calls act on the
    /// new game.
    /// </summary>
    readonly Host host = Start();

    static Host Start()
    {
        // These values are static and would carry over from earlier tests.
        Time.timeScale = 1;
        Application.hasQuit = false;
        Input.SetAxis("Vertical", 0);
        Input.SetAxis("Horizontal", 0);
        return new Host(TextWriter.Null);
    }

    protected void Run(params string[] lines)
    {
        foreach (var line in lines) host.Run(line);
    }

    protected static GameObject Find(string path) => Host.Find(path);
    protected static T Get<T>(string path) => Find(path).GetComponent<T>();
    protected static string TextOf(string path) => Get<Text>(path).text;
    /// <summary>
    /// A missing object counts as not shown instead of throwing.
    /// </summary>
    protected static bool Shown(string path) => Find(path) is GameObject found && found.activeInHierarchy;
    /// <summary>
    /// This includes deactivated objects, because GetRootGameObjects filters only on having no
    /// parent.
    /// </summary>
    protected static List<GameObject> Roots(string name) => SceneManager.GetActiveScene().GetRootGameObjects().Where(o => o.name == name).ToList();
    protected static int Count(string name) => Roots(name).Count;
}
