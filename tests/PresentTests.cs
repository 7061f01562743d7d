/*
 * Checks how the settings text is downloaded, stored and checked, and how it then drives presents,
 * automatic dialogs and the settings dialog. SettingsServerTests run a local HTTP server, point
 * the game's Proxy at it for one start, and then start again offline to show that the stored
 * values are used. PresentTests drive the room UI with Run scripts of "click path method" and
 * "wait seconds" steps. They check coins, tickets, PlayerPrefs and the log lines collected in
 * Debug.Lines. PresentRuleTests call the Params decision methods directly and steer them through
 * PlayerPrefs date and hour keys.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsServerTests : GameTest
{
    /// <summary>
    /// Folder that the test server serves, beside the test binaries; the expected catcolle.dat is
    /// read from the same folder.
    /// </summary>
    static readonly string Www = Path.Combine(AppContext.BaseDirectory, "www");

    [Fact]
    public void TheFirstStartSavesTheSettingsAndBannerAndTheNextAppliesThemBeforeAnyDownload()
    {
        var server = SettingsServer.Start(0, Www);
        // The finally block stops the server even when an assertion fails, so the offline second
        // start never reaches it.
        try
        {
            Proxy = "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port;
            Start();
            // A start wipes the save unless the tutorial is Finish (see StartTests), so this keeps
            // the downloaded settings alive across the second start.
            PlayerPrefs.SetString("Tutorial", "Finish");
            Run("wait 4");
            // The served file holds literal backslash-n pairs while the stored text has real line
            // breaks, so the expected text is converted before comparing.
            string served = File.ReadAllText(Path.Combine(Www, "catcolle.dat")).Replace("\\n", "\n");
            Assert.Equal(served, PlayerPrefs.GetString("catcolle.dat"));
            // The banner image is saved into Data and must decode as an image.
            Assert.True(new Texture2D(1, 1).LoadImage(File.ReadAllBytes(Path.Combine(Data, "MelvitiaAd.png"))));
            Assert.Equal("market://details?id=net.melvitia.example", Localize.MelvitiaAdUrl);
            Assert.Equal(3, Localize.MelvitiaDatTwitterBonus[1]);
        }
        finally { server.Stop(); }

        // With no proxy nothing can be downloaded, so the values checked below must come from the
        // text saved by the first start, and a 0.1 second wait shows they are applied at once.
        Proxy = null;
        Start();
        Run("wait 0.1");
        Assert.Equal("market://details?id=net.melvitia.example", Localize.MelvitiaAdUrl);
        Assert.Equal(5, Localize.MelvitiaDatReviewBonus[4]);
        Assert.Equal("Recommended game\nA new game\nLet's play", Localize.MelvitiaAdMessage[1]);
    }

    [Fact]
    public void ASettingsTextWithAMalformedLineIsRefusedAndChangesNothing()
    {
        // Known-good baseline; every rejected variant below is built from it with one change.
        string good = Settings(1, 2, 3, 4, 5, "good");
        Localize.SetMelvitiaDat(good);
        // Each variant must be refused as a whole: a letter inside a number, a field one digit
        // short, only the first 13 lines, bare \n line endings, and null.
        foreach (var bad in new[]
        {
            good.Replace(" 00000 33333 x", " 00000 33a33 x"),
            good.Replace(" 00000 44444 x", " 00000 4444"),
            string.Join("\r\n", good.Split("\r\n").Take(13)),
            good.Replace("\r\n", "\n"),
            null,
        })
        {
            Localize.SetMelvitiaDat(bad == null ? null : bad.Replace("good", "bad"));
            Assert.Equal(3, Localize.MelvitiaDatAdBonus[0]);
            Assert.Equal(5, Localize.MelvitiaDatReviewRequest[4]);
            Assert.Equal("market://details?id=net.melvitia.good", Localize.MelvitiaAdUrl);
        }
        // Changing the line that holds 2 to 1 switches the reward ad selection to AppLovin.
        Localize.SetMelvitiaDat(good.Replace("\r\n2\r\n", "\r\n1\r\n"));
        Assert.Equal(Localize.RewardAdCompanyType.AppLovin, Localize.RewardAdSelect);
        // A 0 followed by a trailing space is still accepted, giving company UnityAds_AppLovin
        // with UnityAds selected.
        Localize.SetMelvitiaDat(good.Replace("\r\n2\r\n", "\r\n0 \r\n"));
        Assert.Equal(Localize.RewardAdCompanyType.UnityAds_AppLovin, Localize.RewardAdCompany);
        Assert.Equal(Localize.RewardAdCompanyType.UnityAds, Localize.RewardAdSelect);
    }
}

public class PresentTests : GameTest
{
    [Fact]
    public void ThePresentButtonOffersReviewThenTweetThenTheVideoAndEachPaysOnce()
    {
        // The lambda seeds the save with a settings text and level 2 before the room starts.
        StartInRoom(() =>
        {
            PlayerPrefs.SetString("catcolle.dat", Settings(2, 2, 3, 9, 9));
            PlayerPrefs.SetInt("LevelNo", 2);
        });
        // Rewards are multiples of this level's coin: the review pays coin * 5 and the video coin
        // * 2 / 3 in integer division, so a coin of 10 gives 6.
        int coin = Params.LevelCoin[2];
        // The first opening offers only the review, with the tweet and video buttons hidden.
        Run("click Canvas/UiRoomButtonPresent(Clone) OnClickPresent", "wait 0.5");
        Assert.False(At("Canvas/DialogPresent(Clone)/Line/ButtonTwitter").activeSelf);
        Assert.False(At("Canvas/DialogPresent(Clone)/Line/ButtonMovie").activeSelf);
        Run("click Canvas/DialogPresent(Clone)/Line/ButtonReview OnClickReview", "wait 5.5");
        Assert.Contains("Application.OpenURL: market://details?id=net.melvitia.CatColle", Debug.Lines);
        Assert.Equal(coin * 5, Params.CoinCount);
        Run("click Canvas/DialogPresentGet(Clone)/Line/ButtonOk OnClickOk", "wait 1");
        Assert.Equal(coin * 5, Params.CoinCount);
        Assert.Null(At("Canvas/DialogPresent(Clone)"));

        // The review is not offered again; the tweet pays one ticket, taking the count to 2.
        Run("click Canvas/UiRoomButtonPresent(Clone) OnClickPresent", "wait 0.5");
        Assert.False(At("Canvas/DialogPresent(Clone)/Line/ButtonReview").activeSelf);
        Run("click Canvas/DialogPresent(Clone)/Line/ButtonTwitter OnClickTwitter", "wait 0.5");
        Assert.Equal(2, Params.TicketCount);
        Run("click Canvas/DialogPresentGet(Clone)/Line/ButtonOk OnClickOk", "wait 1");

        Run("click Canvas/UiRoomButtonPresent(Clone) OnClickPresent", "wait 0.5");
        Assert.False(At("Canvas/DialogPresent(Clone)/Line/ButtonTwitter").activeSelf);
        // The video line shows the coin * 2 / 3 amount formatted into the localized text.
        Assert.Equal(string.Format(Localize.DialogPresentTextMovie[1], coin * 2 / 3), TextAt("Canvas/DialogPresent(Clone)/Line/TextMovie"));
        Run("click Canvas/DialogPresent(Clone)/Line/ButtonMovie OnClickMovie", "wait 0.5");
        Assert.Equal(coin * 5 + coin * 2 / 3, Params.CoinCount);
        // AdHourCount records videos watched this hour, the count that PresentRuleTests use for
        // the hourly limit.
        Assert.Equal(1, PlayerPrefs.GetInt("AdHourCount"));
        Run("click Canvas/DialogPresentGet(Clone)/Line/ButtonOk OnClickOk", "wait 1");
        Assert.Equal(2, Params.TicketCount);
        Assert.Equal(coin * 5 + coin * 2 / 3, Params.CoinCount);
        Assert.NotNull(At("Canvas/UiRoomButtonPresent(Clone)"));
    }

    /// <summary>
    /// Each round trip to the library and back returns to the room, the point at which an automatic
    /// dialog may open.
    /// </summary>
    void ReturnToRoom()
    {
        Click("UiRoomNormal", "OnClickLibrary");
        Run("wait 2", "click Canvas/UiLibrary OnClickCancel", "wait 2");
    }

    [Fact]
    public void ReturningToTheRoomOpensTheReviewRequestThenTheRecommendedGameThenTheInterstitial()
    {
        StartInRoom(() =>
        {
            // Settings with a recommended game named othergame, plus a 32 by 16 PNG saved as the
            // banner for the recommended-game dialog.
            PlayerPrefs.SetString("catcolle.dat", Settings(0, 0, 0, 2, 1, "othergame"));
            PlayerPrefs.SetInt("LevelNo", 1);
            Directory.CreateDirectory(Data);
            File.WriteAllBytes(Path.Combine(Data, "MelvitiaAd.png"), new Texture2D(32, 16).EncodeToPNG());
        });
        Click("UiRoomNormal", "OnClickLibrary");
        Run("wait 2", "click Canvas/UiLibrary OnClickCancel", "wait 2");
        // One return is below the count, so nothing opens; the second return opens the review
        // request.
        Assert.Null(At("Canvas/DialogReview(Clone)"));
        ReturnToRoom();
        Assert.NotNull(At("Canvas/DialogReview(Clone)"));
        Run("click Canvas/DialogReview(Clone)/Line/ButtonCancel OnClickCancel", "wait 1");

        // After the review was cancelled, the next dialog two returns later is the recommended
        // game, not a second review request.
        ReturnToRoom();
        ReturnToRoom();
        Assert.Null(At("Canvas/DialogReview(Clone)"));
        // Width 32 proves the dialog shows the PNG written in the setup.
        Assert.Equal(32, At("Canvas/DialogOsusume(Clone)/Line/RawImage").GetComponent<RawImage>().texture.width);
        Assert.Equal("message 1", TextAt("Canvas/DialogOsusume(Clone)/Line/Text"));
        Run("click Canvas/DialogOsusume(Clone)/Line/ButtonDownload OnClickDownload", "wait 1");
        Assert.Contains("Application.OpenURL: market://details?id=net.melvitia.othergame", Debug.Lines);

        // Once both offers have been made, the next dialog is the AdMob interstitial, and it is
        // loaded again after closing.
        ReturnToRoom();
        ReturnToRoom();
        Assert.Null(At("Canvas/DialogOsusume(Clone)"));
        Assert.Contains("AdMob interstitial: shown and closed", Debug.Lines);
        Assert.True(Params.AdMobInterstitialAd.IsLoaded());
    }

    [Fact]
    public void SettingsSwitchMusicAndEffectsAndOpenTheFaqLicenceAndStore()
    {
        StartInRoom();
        Run("click Canvas/UiRoomNormal/ButtonSetting OnClickSetting", "wait 0.5");
        // Clearing the log keeps only the lines caused by the toggles.
        Debug.Lines.Clear();
        Run("click Canvas/DialogSetting(Clone)/Line/ToggleBgm OnToggleBgm");
        Assert.Contains("AudioSource.Stop", Debug.Lines);
        Assert.False(Params.SettingBgm);
        Run("click Canvas/DialogSetting(Clone)/Line/ToggleBgm OnToggleBgm");
        // Turning music back on restarts BgmMain looped and saves 1.
        Assert.Equal("AudioSource.Play: BgmMain (loop)", Debug.Lines.Last());
        Assert.Equal(1, PlayerPrefs.GetInt("SettingBgm"));

        Debug.Lines.Clear();
        Run("click Canvas/DialogSetting(Clone)/Line/ToggleSe OnToggleSe");
        Assert.Equal(new[] { "AudioSource.PlayOneShot: SeClick" }, Debug.Lines);
        // The default of 1 means a 0 proves the off state was saved.
        Assert.Equal(0, PlayerPrefs.GetInt("SettingSe", 1));
        Debug.Lines.Clear();
        // FAQ and Licence open dialogs; the recommended button opens a store search.
        Run("click Canvas/DialogSetting(Clone)/Line/ButtonFaq OnClickFaq", "click Canvas/DialogSetting(Clone)/Line/ButtonLicense OnClickLicense",
            "click Canvas/DialogSetting(Clone)/Line/ButtonOsusume OnClickOsusume");
        Assert.NotNull(At("Canvas/DialogFaq(Clone)"));
        Assert.NotNull(At("Canvas/DialogLicense(Clone)"));
        Assert.Contains("Application.OpenURL: market://search?q=pub:melvitia", Debug.Lines);
        Assert.DoesNotContain(Debug.Lines, l => l.StartsWith("AudioSource.PlayOneShot"));
    }
}

public class PresentRuleTests : GameTest
{
    /// <summary>
    /// Same yyyyMMdd form as the date keys, so storing Today marks an offer as already made today.
    /// </summary>
    static string Today { get { return DateTime.Now.ToString("yyyyMMdd"); } }

    [Fact]
    public void PresentsGoReviewThenTweetThenTheVideoWithinTheHourlyCount()
    {
        Start("Title");
        Localize.SetMelvitiaDat(Settings(3, 4, 2, 9, 9));
        // Until the tutorial is finished no present is offered.
        Assert.Equal(Params.PresentType.Non, Params.CheckPresentType());
        Params.SetTutorial(Params.TutorialType.Finish);
        Params.LevelNo = 2;
        // At level 2 the present is the ad; at level 4 the review comes first.
        Assert.Equal(Params.PresentType.Ad, Params.CheckPresentType());
        Params.LevelNo = 4;
        Assert.Equal(Params.PresentType.Review, Params.CheckPresentType());
        // A review already requested today moves the present on to the tweet, and the photo check
        // also offers the tweet.
        PlayerPrefs.SetString("ReviewRequestDate", Today);
        Assert.Equal(Params.PresentType.Twitter, Params.CheckPresentType());
        Assert.Equal(Params.PresentType.Twitter, Params.CheckPhotoType());
        // A tweet this hour removes it from presents, but photos still offer it until TwitterDate
        // is today.
        PlayerPrefs.SetString("TwitterHour", DateTime.Now.ToString("yyyyMMddHH"));
        Assert.Equal(Params.PresentType.Ad, Params.CheckPresentType());
        Assert.Equal(Params.PresentType.Twitter, Params.CheckPhotoType());
        PlayerPrefs.SetString("TwitterDate", Today);
        Assert.Equal(Params.PresentType.Non, Params.CheckPhotoType());

        // Two videos in the current hour leave nothing to offer.
        PlayerPrefs.SetString("AdHour", DateTime.Now.ToString("yyyyMMddHH"));
        PlayerPrefs.SetInt("AdHourCount", 2);
        Assert.Equal(Params.PresentType.Non, Params.CheckPresentType());
        // An old AdHour starts a new hour: the ad is offered again and the count drops to 0.
        PlayerPrefs.SetString("AdHour", "2000010100");
        Assert.Equal(Params.PresentType.Ad, Params.CheckPresentType());
        Assert.Equal(0, PlayerPrefs.GetInt("AdHourCount"));
    }

    [Fact]
    public void AutomaticDialogsCountToTheThresholdThenReviewThenTheRecommendedGameOnceADayElseTheAd()
    {
        Start("Title");
        Localize.SetMelvitiaDat(Settings(0, 0, 0, 2, 3, "othergame"));
        // Nothing opens before the tutorial is finished.
        Assert.Equal(Params.AutoDialogType.Non, Params.CheckAutoDialogType());
        Params.SetTutorial(Params.TutorialType.Finish);
        // A return after a refill is skipped: isOkawari is cleared and the count is not raised.
        Params.isOkawari = true;
        Assert.Equal(Params.AutoDialogType.Non, Params.CheckAutoDialogType());
        Assert.False(Params.isOkawari);
        Assert.Equal(0, Params.AutoDialogCount);

        // At level 3 the first call only counts and the second opens the review, resetting the
        // count to 0; the next pairs give the recommended game, then the ad.
        Params.LevelNo = 3;
        Assert.Equal(Params.AutoDialogType.Non, Params.CheckAutoDialogType());
        Assert.Equal(Params.AutoDialogType.Review, Params.CheckAutoDialogType());
        Assert.Equal(0, Params.AutoDialogCount);
        Params.CheckAutoDialogType();
        Assert.Equal(Params.AutoDialogType.MelvitiaAd, Params.CheckAutoDialogType());
        Params.CheckAutoDialogType();
        Assert.Equal(Params.AutoDialogType.Ad, Params.CheckAutoDialogType());

        // A new day offers both again, unless the review was written or the game fetched.
        PlayerPrefs.SetString("ReviewRequestDate", "20000101");
        PlayerPrefs.SetString("MelvitiaAdRequestDate", "20000101");
        PlayerPrefs.SetInt("ReviewRequestFinish", 1);
        PlayerPrefs.SetString("MelvitiaAdRequestFinish", Localize.MelvitiaAdUrl);
        Params.CheckAutoDialogType();
        Assert.Equal(Params.AutoDialogType.Ad, Params.CheckAutoDialogType());

        // With a review bonus the review is a present, and below the level nothing but the ad.
        PlayerPrefs.SetInt("ReviewRequestFinish", 0);
        PlayerPrefs.SetString("MelvitiaAdRequestFinish", "");
        // A review bonus in the settings turns the review into a present, so the automatic
        // sequence goes straight to the recommended game.
        Localize.SetMelvitiaDat(Settings(1, 0, 0, 2, 3, "othergame"));
        Params.CheckAutoDialogType();
        Assert.Equal(Params.AutoDialogType.MelvitiaAd, Params.CheckAutoDialogType());
        // Level 2 is below the level for the recommended game, so even an old request date gives
        // only the ad.
        Params.LevelNo = 2;
        PlayerPrefs.SetString("MelvitiaAdRequestDate", "20000101");
        Params.CheckAutoDialogType();
        Assert.Equal(Params.AutoDialogType.Ad, Params.CheckAutoDialogType());
    }
}
