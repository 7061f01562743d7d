/*
 * Covers the library screen and the room camera mode that supplies its photos. Cats are seen or
 * new through LiblaryCatStatus prefs, placed with GameTest.Put, and tapped through their model
 * paths. One test follows a photo from camera mode to saved files, the once-a-day tweet reward and
 * back into the library's cat dialog.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LibraryTests : GameTest
{
    const string Page0 = "Canvas/UiLibrary/Scroll View/Scroll Content/Page00/";

    void OpenLibrary()
    {
        // Click finds the active UiRoomNormal and builds its full path, so the same call works
        // whatever parent it sits under.
        Click("UiRoomNormal/ButtonLibrary", "OnClickLibrary");
        Run("wait 2");
        Assert.Equal("Library", Scene);
    }

    [Fact]
    public void TheLibraryShowsSeenCatsByNameAndANewCatsPageClearsItsBadge()
    {
        // Cat 0 is seen and cat 1 new; all other cats remain unseen.
        StartInRoom(() =>
        {
            PlayerPrefs.SetString("LiblaryCatStatus000", "View");
            PlayerPrefs.SetString("LiblaryCatStatus001", "New");
        });
        OpenLibrary();
        // Button n shows cat n − 1: seen cats show their name and new ones a badge, while unseen
        // ones show a question icon, no name and a grey back.
        Assert.Equal(Localize.CatName[1, 0], TextAt(Page0 + "Button1/TextName"));
        Assert.Null(At(Page0 + "Button1/New(Clone)"));
        Assert.NotNull(At(Page0 + "Button2/New(Clone)"));
        Assert.NotNull(At(Page0 + "Button3/IconQuestion(Clone)"));
        Assert.Null(At(Page0 + "Button3/TextName"));
        Assert.Equal((Color)new Color32(217, 217, 217, 255), At(Page0 + "Button3/Back").GetComponent<Image>().color);
        // Page17's Button5 is the last button of the library.
        Assert.NotNull(At("Canvas/UiLibrary/Scroll View/Scroll Content/Page17/Button5"));
        Assert.Null(At("Canvas/UiLibrary/Scroll View/Scroll Content/Page17/Button6"));
        // Clicking an unseen cat opens no dialog.
        Run("click " + Page0 + "Button3 OnClickCat 2");
        Assert.Null(At("Canvas/DialogUiLibraryCat(Clone)"));

        // Opening the new cat shows its name and favourite item, clears the badge and saves it as
        // seen; with no photo yet, the picture button is disabled and share is hidden.
        Run("click " + Page0 + "Button2 OnClickCat 1", "wait 0.5");
        Assert.Equal(Localize.CatName[1, 1], TextAt("Canvas/DialogUiLibraryCat(Clone)/Line/TextName"));
        Assert.Equal(Localize.FavoriteItem[1] + "\n" + Localize.ItemName[1, 1], TextAt("Canvas/DialogUiLibraryCat(Clone)/Line/TextDetail"));
        Assert.Null(At(Page0 + "Button2/New(Clone)"));
        Assert.Equal(Params.LiblaryCatStatusType.View, Params.LiblaryCatStatus[1]);
        Assert.False(At("Canvas/DialogUiLibraryCat(Clone)/Line/ButtonPicture").GetComponent<Button>().enabled);
        Assert.False(At("Canvas/DialogUiLibraryCat(Clone)/Line/ButtonShare").activeSelf);
    }

    [Fact]
    public void APhotoOfACatIsSavedTweetedOnceADayAndShownInTheLibrary()
    {
        StartInRoom(() =>
        {
            // Slot 0 holds item 0 with a coin and slot 1 holds item 1 at x 6, both with cats that
            // came a minute ago.
            Put(0, 0, 0, "Come", 1, coin: true);
            Put(0, 1, 1, "Come", 1, x: 6);
            PlayerPrefs.SetString("LiblaryCatStatus000", "View");
            PlayerPrefs.SetInt("LevelNo", 3);
        });
        Localize.SetMelvitiaDat(Settings(0, 3, 0, 9, 9));
        var camera = GameObject.Find("Main Camera Room").transform;
        // Tapping cat 1 swaps the room UI for camera mode, and after 1.5 s the camera sits 20
        // units from a point one unit above the cat.
        Run("tap Room/RoomBase/Item1/room_cat_item_lv002(Clone)/cat/cat_normal");
        Assert.NotNull(At("Canvas/UiRoomCamera(Clone)"));
        Assert.Null(At("Canvas/UiRoomNormal"));
        Assert.Equal(1, Params.ColliderCatNo);
        Run("wait 1.5");
        var cat = GameObject.Find("Room/RoomBase/Item1/room_cat_item_lv002(Clone)/cat/cat_normal").transform.position + Vector3.up;
        Assert.Equal(20f, (camera.position - cat).magnitude, 1);

        var before = camera.position;
        // A drag orbits the camera at the same distance; a slider value of 30 brings it in to 15.
        Run("drag 300 900 700 900");
        Assert.True((camera.position - before).magnitude > 1);
        Assert.Equal(20f, (camera.position - cat).magnitude, 1);
        Run("click Canvas/UiRoomCamera(Clone)/Slider OnSliderChange 30");
        Assert.Equal(15f, (camera.position - cat).magnitude, 1);

        Run("tap Room/RoomBase/Item0/room_cat_item_lv001(Clone)/coin/coin");
        // Tapping the coin adds item 0's coin value to the count, and tapping cat 0 retargets the
        // camera.
        Assert.Equal(Params.ItemCoin[0], Params.CoinCount);
        Run("tap Room/RoomBase/Item0/room_cat_item_lv001(Clone)/cat/cat_normal");
        Assert.Equal(0, Params.ColliderCatNo);
        Run("wait 1.5");

        Run("click Canvas/UiRoomCamera(Clone)/ButtonCamera OnClickCamera", "wait 1.2");
        // The shot is saved under Cat_000_000.png and Social.png in the data folder, and shown at
        // screen width with tweeting offered in place of share.
        Assert.True(File.Exists(Path.Combine(Data, "Cat_000_000.png")));
        Assert.True(File.Exists(Path.Combine(Data, "Social.png")));
        Assert.False(File.Exists(Path.Combine(Data, "ScreenShot.png")));
        Assert.Equal(Screen.width, At("Canvas/DialogImageSave(Clone)/Line/RawImage").GetComponent<RawImage>().texture.width);
        Assert.False(At("Canvas/DialogImageSave(Clone)/Line/ButtonShare").activeSelf);

        Run("click Canvas/DialogImageSave(Clone)/Line/ButtonTwitter OnClickTwitter", "wait 0.2");
        // Tweeting grants tickets through a present dialog. On the next photo the Twitter button
        // is hidden and sharing leaves the tickets unchanged.
        Assert.Equal(2, Params.TicketCount);
        Run("click Canvas/DialogPresentGet(Clone)/Line/ButtonOk OnClickOk", "wait 1",
            "click Canvas/UiRoomCamera(Clone)/ButtonCamera OnClickCamera", "wait 1.2");
        Assert.False(At("Canvas/DialogImageSave(Clone)/Line/ButtonTwitter").activeSelf);
        Run("click Canvas/DialogImageSave(Clone)/Line/ButtonShare OnClickShare", "click Canvas/DialogImageSave(Clone) OnClickCancel", "wait 1");
        Assert.Equal(2, Params.TicketCount);
        Assert.True(At("Canvas/UiRoomCamera(Clone)/ButtonCamera").activeSelf);

        Run("click Canvas/UiRoomCamera(Clone)/ButtonCancel OnClickCancel", "wait 1.5");
        Assert.NotNull(At("Canvas/UiRoomNormal(Clone)"));
        // Leaving camera mode rebuilds the room UI and returns the camera to 40 units from the
        // origin.
        Assert.Equal(40f, camera.position.magnitude, 1);

        Click("UiRoomNormal(Clone)/ButtonLibrary", "OnClickLibrary");
        Run("wait 2", "click " + Page0 + "Button1 OnClickCat 0", "wait 0.5");
        Assert.False(At("Canvas/DialogUiLibraryCat(Clone)/Line/NoPictures").activeSelf);
        Assert.NotNull(At("Canvas/DialogUiLibraryCat(Clone)/Line/ButtonPicture").GetComponent<RawImage>().texture);
        Debug.Lines.Clear();
        Run("click Canvas/DialogUiLibraryCat(Clone)/Line/ButtonShare OnClickShare");
        // The library dialog now shows the photo, and sharing logs a path ending in that cat's
        // file.
        Assert.Contains(Debug.Lines, l => l.StartsWith("SocialConnector.Share") && l.EndsWith("Cat_000_000.png"));
        Run("click Canvas/DialogUiLibraryCat(Clone)/Line/ButtonPicture OnClickPicture", "wait 0.5");
        // The full picture is scaled to screen height.
        Assert.Equal(Screen.height, At("Canvas/DialogUiLibraryPicture(Clone)/RawImage").GetComponent<RawImage>().texture.height);
    }

    [Fact]
    public void ATappedCatsNumberComesFromItsModelsNames()
    {
        StartInRoom(() => { Put(0, 0, 12, "Come", 1); Put(0, 1, 76, "Come", 1, x: 6); Put(0, 2, 4, "Come", 1, x: -6); });
        Run("tap Room/RoomBase/Item0/room_cat_item_lv013(Clone)/cat01/cat_normal");
        // The id joins the model's three digits (item number + 1) with the cat child's suffix:
        // lv013 with cat01 gives "013_01", while lv077 with child lv077 and lv005 with cat give
        // the three digits alone.
        Assert.Equal("013_01", Params.CatId[Params.ColliderCatNo]);
        Run("wait 1.5");
        Run("tap Room/RoomBase/Item1/room_cat_item_lv077(Clone)/lv077/cat_normal");
        Assert.Equal("077", Params.CatId[Params.ColliderCatNo]);
        Run("wait 1.5");
        Run("tap Room/RoomBase/Item2/room_cat_item_lv005(Clone)/cat/cat_normal");
        Assert.Equal("005", Params.CatId[Params.ColliderCatNo]);
    }
}
