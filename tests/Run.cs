using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example as a player would, with the saved values given, and types its commands.
public abstract class Run
{
    readonly StringWriter printed = new StringWriter();

    protected Run() => Console.SetOut(printed);

    protected string Output => printed.ToString();

    protected static void Open(string scene, params (string key, int value)[] saved)
    {
        PlayerPrefs.saved.Clear();
        foreach ((string key, int value) in saved) PlayerPrefs.SetInt(key, value);
        Time.timeScale = 1;
        Advertisement.isInitialized = false;
        PauseMenuScript.isGamePaused = false;
        Program.Open(scene);
    }

    protected static void Type(params string[] commands)
    {
        foreach (string command in commands) Program.Command(command);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static int Saved(string key) => PlayerPrefs.GetInt(key, -1);

    protected static bool Flag(string name, string flag) => Find(name).GetComponent<Animator>().GetBool(flag);
}
