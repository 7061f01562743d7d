using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game through the host on a data folder of its own.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly string Data = Path.Combine(Path.GetTempPath(), "catcolle-test-" + Guid.NewGuid().ToString("N"));

    protected void Start(string scene = "Melvitia", SystemLanguage language = SystemLanguage.English)
    {
        Debug.Lines.Clear();
        Host.Start(scene, Data, language);
    }

    protected void Run(params string[] commands)
    {
        foreach (var c in commands) Host.Execute(c);
    }

    /// <summary>Walks the tutorial's start to the room with a finished save.</summary>
    protected void StartInRoom()
    {
        Start();
        PlayerPrefs.SetString("Tutorial", "Finish");
        Run("wait 4", "tap 540 960", "wait 3");
    }

    protected static string Scene { get { return SceneManager.GetActiveScene().name; } }

    protected static GameObject At(string path) { return Host.Lookup(path); }

    protected static string TextAt(string path) { return At(path).GetComponent<Text>().text; }

    protected static bool Logged(string line) { return Debug.Lines.Contains(line); }

    public void Dispose()
    {
        Assert.Empty(Engine.Exceptions);
        try { Directory.Delete(Data, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
    }
}
