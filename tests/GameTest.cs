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
        // The remote settings are static: each test starts with none applied, as a fresh install.
        foreach (var a in new[] { Localize.MelvitiaDatReviewBonus, Localize.MelvitiaDatTwitterBonus, Localize.MelvitiaDatAdBonus, Localize.MelvitiaDatDialogOpen, Localize.MelvitiaDatReviewRequest })
            Array.Clear(a, 0, a.Length);
        Localize.MelvitiaAdUrl = null;
        // No settings server unless a test starts one.
        Environment.SetEnvironmentVariable("http_proxy", Proxy);
        Environment.SetEnvironmentVariable("HTTP_PROXY", null);
        Host.Start(scene, Data, language);
    }

    /// <summary>The proxy the game's fetches go through: a settings server a test started, or none.</summary>
    protected string Proxy;

    protected void Run(params string[] commands)
    {
        foreach (var c in commands) Host.Execute(c);
    }

    /// <summary>Starts the game with a finished tutorial and the given save, and goes to the room.</summary>
    protected void StartInRoom(Action save = null)
    {
        Start();
        PlayerPrefs.SetString("Tutorial", "Finish");
        save?.Invoke();
        Run("wait 4", "tap 540 960", "wait 3");
    }

    /// <summary>Saves an item in a room's slot, put the given minutes ago.</summary>
    protected static void Put(int room, int slot, int item, string status, double minutesAgo = 0, bool coin = false, int x = 0, int y = 0)
    {
        string k = string.Format("{0:D3}{1:D3}", room, slot);
        string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy/MM/dd HH:mm:ss");
        PlayerPrefs.SetInt("RoomItemPut" + k, 1);
        PlayerPrefs.SetInt("RoomItemNo" + k, item);
        PlayerPrefs.SetInt("RoomItemCoin" + k, coin ? 1 : 0);
        PlayerPrefs.SetString("RoomItemPutTime" + k, time);
        PlayerPrefs.SetString("RoomItemComeTime" + k, time);
        PlayerPrefs.SetString("RoomCatStatus" + k, status);
        PlayerPrefs.SetInt("RoomItemXpos" + k, x);
        PlayerPrefs.SetInt("RoomItemYpos" + k, y);
    }

    /// <summary>Sets a slot of the current room (page 0) in Params, put the given minutes ago.</summary>
    protected static void Slot(int slot, int item, Params.RoomCatStatusType status, double minutesAgo = 0, int x = 0, int y = 0)
    {
        string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy/MM/dd HH:mm:ss");
        Params.RoomItemPut[0, slot] = true;
        Params.RoomItemNo[0, slot] = item;
        Params.RoomItemXpos[0, slot] = x;
        Params.RoomItemYpos[0, slot] = y;
        Params.RoomItemPutTime[0, slot] = time;
        Params.RoomItemComeTime[0, slot] = time;
        Params.RoomCatStatus[0, slot] = status;
        Params.RoomItemCoin[0, slot] = false;
    }

    /// <summary>A settings text in the server's layout, each digit row the same for every language.</summary>
    protected static string Settings(int reviewBonus, int twitterBonus, int adBonus, int dialogOpen, int reviewRequest, string game = "OtherGame", string company = "2")
    {
        var lines = new System.Collections.Generic.List<string> { "settings" };
        foreach (var d in new[] { reviewBonus, twitterBonus, adBonus, dialogOpen, reviewRequest }) lines.Add(" 00000 " + new string((char)('0' + d), 5) + " x");
        for (int i = 0; i < 5; i++) lines.Add("message " + i);
        lines.AddRange(new[] { "000000000", game, company });
        return string.Join("\r\n", lines) + "\r\n";
    }

    /// <summary>Clicks through the host; the path starts at the active object of its first name.</summary>
    protected void Click(string path, string method, int? number = null)
    {
        int slash = path.IndexOf('/');
        var head = GameObject.Find(slash < 0 ? path : path.Substring(0, slash));
        Assert.True(head != null, path + " is not on screen");
        string full = head.name + (slash < 0 ? "" : path.Substring(slash));
        for (var t = head.transform.parent; t != null; t = t.parent) full = t.gameObject.name + "/" + full;
        Run("click " + full + " " + method + (number == null ? "" : " " + number));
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
