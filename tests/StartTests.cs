/*
 * Checks the launch path: a first start runs the studio screen, the title and then the room
 * tutorial, and a restart keeps the save only once the tutorial is Finish.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void FirstStartGoesFromTheStudioScreenToTheRoomTutorial()
    {
        // Text arrays are indexed by language; Japanese picks entry 0.
        Start(language: SystemLanguage.Japanese);
        Run("wait 4", "tap 540 960", "wait 3");

        Assert.Equal(new[] { "Scene: Melvitia", "Scene: Title", "Scene: Room" }, Debug.Lines.Where(l => l.StartsWith("Scene: ")));
        Assert.Equal(Localize.TutorialText1[0], TextAt("Canvas/DialogTutorial(Clone)/Line/Text"));
        Assert.True(Params.AdMobBannerView.Client.Shown);
        Assert.Equal(1, Params.GohanCount);
        // Reloading reads back what was saved, proving GohanCount was written.
        PlayerPrefs.Reload();
        Assert.Equal(1, PlayerPrefs.GetInt("GohanCount"));
        Assert.True(File.Exists(Path.Combine(Data, "Social.png")));
    }

    [Fact]
    public void AStartWipesTheSaveUnlessTheTutorialFinished()
    {
        Start("Title");
        PlayerPrefs.SetInt("CoinCount", 500);
        PlayerPrefs.SetString("Tutorial", "CatCome");
        Start("Title");
        Assert.Equal(0, Params.CoinCount);
        Assert.Equal(Params.TutorialType.Start, Params.Tutorial);

        PlayerPrefs.SetInt("CoinCount", 500);
        PlayerPrefs.SetString("Tutorial", "Finish");
        Start("Title");
        Assert.Equal(500, Params.CoinCount);
        Assert.Equal(1, Params.GohanCount);
    }
}
