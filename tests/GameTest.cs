using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine keeps global state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the host does: the host's scenes, 0.02 s frames, clicks by button name. Each
/// test starts as a fresh install in English, with the log kept in <see cref="log"/>.
/// </summary>
public abstract class GameTest
{
    protected readonly List<string> log = new List<string>();

    static GameTest()
    {
        Engine.PrefsPath = Path.Combine(Path.GetTempPath(), "honey-tests-playerprefs.json");
        Scenes.Register();
    }

    protected GameTest()
    {
        Engine.Log = log.Add;
        CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
        DataController.langCode = null;
        DataController.RefinedHoneyStatus = false;
        PlayerPrefs.DeleteAll();
    }

    /// <summary>Loads scene 0 and plays until the game scene has started.</summary>
    protected void Start()
    {
        Engine.Start(0);
        Run(0.42f);
    }

    /// <summary>Closes the game as a player would and starts it again, as a fresh process.</summary>
    protected void Restart()
    {
        Application.Quit();
        DataController.langCode = null;
        DataController.RefinedHoneyStatus = false;
        Start();
    }

    protected static void Run(float seconds)
    {
        for (int frames = (int)System.Math.Round(seconds / 0.02f); frames > 0; frames--) Engine.RunFrame(0.02f);
    }

    /// <summary>Clicks each button in turn, with the frame of the click and one more.</summary>
    protected static void Click(params string[] names)
    {
        foreach (string name in names)
        {
            Assert.True(Engine.Click(name), "no such button: " + name);
            Run(0.04f);
        }
    }

    /// <summary>An object under the Canvas, shown or not.</summary>
    protected static GameObject Canvas(string path)
    {
        return GameObject.Find("Canvas").transform.Find(path).gameObject;
    }

    protected static string Text(string path)
    {
        return Canvas(path).GetComponent<Text>().text;
    }

    /// <summary>The message on screen, or null when none shows.</summary>
    protected static string Message()
    {
        Text msg = Canvas("MsgTextObject").GetComponent<Text>();
        return msg.enabled ? msg.text : null;
    }

    protected static decimal Saved(string key)
    {
        return decimal.Parse(PlayerPrefs.GetString(key));
    }
}
