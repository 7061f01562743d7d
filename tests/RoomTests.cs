/*
 * Covers the room scene: calling every cat with a ticket, the new-cat screens, coin taps,
 * refilling bowls, sliding between room pages and restarting after a long pause. RoomTests drive
 * the UI through Run scripts, and Put seeds placed items before the room starts. RoomRuleTests
 * skip the UI and call the Params calculations directly. In those tests Slot places an item in a
 * page-0 slot with a status and an age, and the result is read back from the RoomCatStatus,
 * RoomItem and LiblaryCatStatus arrays. The expected timings come from the test names: a cat comes
 * fifteen minutes after food and leaves five minutes after that.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RoomTests : GameTest
{
    /// <summary>
    /// Counts exact matches among the logged lines.
    /// </summary>
    static int Count(string line) { return Debug.Lines.Count(l => l == line); }

    [Fact]
    public void ATicketBringsEveryCatAndTheNewCatScreenRaisesTheLevelForEach()
    {
        // Two cats are placed, and using the ticket spends the only ticket.
        StartInRoom(() => { Put(0, 0, 0, "Wait"); Put(0, 1, 1, "Wait"); });
        Run("click Canvas/UiRoomNormal/ButtonTicket OnClickTicket", "wait 0.5",
            "click Canvas/DialogTicket(Clone)/Line/ButtonYes OnClickYes");
        Assert.Equal(0, Params.TicketCount);
        Run("wait 3");
        // The count sound plays three times before the cats appear.
        Assert.Equal(3, Count("AudioSource.PlayOneShot: SeCount"));
        Run("wait 3");
        // The new-cat screen replaces the normal room UI completely.
        Assert.NotNull(At("Canvas/UiRoomNewCat(Clone)"));
        Assert.Null(At("Canvas/UiRoomNormal"));
        Assert.Null(At("Canvas/UiRoomNormal(Clone)"));
        Assert.Equal("1", TextAt("Canvas/UiRoomNewCat(Clone)/IconLevel/TextNo"));
        var camera = GameObject.Find("Main Camera Room").transform;
        var cat = GameObject.Find("Room/RoomBase/Item0").transform;
        // The camera frames the new cat from 20 units away, aiming 2 units above it, checked to
        // one decimal place.
        Assert.Equal(20f, (camera.position - (cat.position + Vector3.up * 2)).magnitude, 1);

        Run("click Canvas/UiRoomNewCat(Clone)/ButtonOk OnClickOk", "wait 3");
        // OK moves on to the second new cat, raising the level shown to 2 and moving the camera to
        // Item1.
        Assert.Equal("2", TextAt("Canvas/UiRoomNewCat(Clone)/IconLevel/TextNo"));
        cat = GameObject.Find("Room/RoomBase/Item1").transform;
        Assert.Equal(20f, (camera.position - (cat.position + Vector3.up * 2)).magnitude, 1);

        Run("click Canvas/UiRoomNewCat(Clone)/ButtonOk OnClickOk", "wait 2");
        // After the last cat the level is saved as 2, the normal UI returns, and the camera sits
        // 40 units from the origin.
        Assert.Equal(2, Params.LevelNo);
        Assert.Null(At("Canvas/UiRoomNewCat(Clone)"));
        Assert.NotNull(At("Canvas/UiRoomNormal(Clone)"));
        Assert.Equal(40f, camera.position.magnitude, 1);
    }

    [Fact]
    public void TappingACoinPaysTheItemsCoinAndTheCounterClimbs()
    {
        // Item 12 is placed with a coin waiting, on top of 100 coins.
        StartInRoom(() => { Put(0, 0, 12, "Come", 1, coin: true); PlayerPrefs.SetInt("CoinCount", 100); });
        Run("tap Room/RoomBase/Item0/room_cat_item_lv013(Clone)/coin/coin");
        Assert.Equal(100 + Params.ItemCoin[12], Params.CoinCount);
        // The slot's coin flag clears as soon as the coin is paid.
        Assert.False(Params.RoomItemCoin[0, 0]);
        Assert.NotNull(At("Canvas/CoinText(Clone)"));
        // A second tap pays nothing because the flag is already cleared.
        Run("tap Room/RoomBase/Item0/room_cat_item_lv013(Clone)/coin/coin");
        Assert.Equal(100 + Params.ItemCoin[12], Params.CoinCount);
        Run("wait 1.5");
        // After 1.5 seconds the counter shows the new total and the floating coin text is gone.
        Assert.Equal((100 + Params.ItemCoin[12]).ToString(), TextAt("CanvasEffectRoom/IconCoin/Text"));
        Assert.Null(At("Canvas/CoinText(Clone)"));
    }

    [Fact]
    public void AnEmptyBowlOffersARefillAndAnyOtherBowlRefuses()
    {
        // Page 0 holds a bowl whose cat has left; page 1 holds a bowl still waiting.
        StartInRoom(() => { Put(0, 0, 0, "Bey", 30); Put(1, 0, 0, "Wait", 1); PlayerPrefs.SetInt("RoomPageMax", 1); });
        Run("tap Room/RoomBase/Item0/room_item_lv001(Clone)/ie");
        Assert.NotNull(At("Canvas/DialogOkawari(Clone)"));
        Run("click Canvas/DialogOkawari(Clone)/Line/ButtonYes OnClickYes", "wait 2");
        // Accepting the refill reloads the Room scene, sets the slot to Wait and restamps its put
        // time to now.
        Assert.Equal(2, Debug.Lines.Count(l => l == "Scene: Room"));
        Assert.Equal(Params.RoomCatStatusType.Wait, Params.RoomCatStatus[0, 0]);
        Assert.True((DateTime.Now - DateTime.Parse(Params.RoomItemPutTime[0, 0])).TotalSeconds < 60);

        // The waiting bowl on page 1 is refused with the error dialog.
        Run("click Canvas/UiRoomButtonRight(Clone) OnClickRight", "wait 1");
        Run("tap Room/RoomBase/Item0/room_item_lv001(Clone)/ie");
        Assert.NotNull(At("Canvas/DialogOkawariError(Clone)"));
        Assert.Null(At("Canvas/DialogOkawari(Clone)"));
        Run("click Canvas/DialogOkawariError(Clone)/Line/ButtonOk OnClickOk", "wait 1");
        Assert.Null(At("Canvas/DialogOkawariError(Clone)"));
        // The room dialog flag is cleared once the error closes.
        Assert.False(Params.isRoomDialog);
    }

    [Fact]
    public void ThePageButtonsSlideBetweenRooms()
    {
        // Two pages, with room type 3 on the second.
        StartInRoom(() => { PlayerPrefs.SetInt("RoomPageMax", 1); PlayerPrefs.SetInt("RoomTypeNo001", 3); });
        Assert.Null(At("Canvas/UiRoomButtonLeft(Clone)"));
        Run("click Canvas/UiRoomButtonRight(Clone) OnClickRight", "wait 1");
        Assert.Equal(1, Params.RoomPage);
        Assert.Equal("2/2", TextAt("CanvasEffectRoom/IconRoom/TextNo"));
        // The second page shows the room_03 prefab, and the sliding copy RoomBase2 is removed
        // after the move.
        Assert.NotNull(At("Room/RoomBase/room_03(Clone)"));
        Assert.Null(At("Room/RoomBase2"));
        // The right button is absent on the last page and the left button on the first.
        Assert.Null(At("Canvas/UiRoomButtonRight(Clone)"));

        Run("click Canvas/UiRoomButtonLeft(Clone) OnClickLeft", "wait 1");
        Assert.Equal(0, Params.RoomPage);
        Assert.Equal("1/2", TextAt("CanvasEffectRoom/IconRoom/TextNo"));
        Assert.NotNull(At("Room/RoomBase/room_00(Clone)"));
        Assert.Null(At("Canvas/UiRoomButtonLeft(Clone)"));
        Assert.NotNull(At("Canvas/UiRoomButtonRight(Clone)"));
    }

    [Fact]
    public void WithNoTicketsTheTicketButtonOpensTheError()
    {
        // With no tickets the error opens instead of the ticket dialog.
        StartInRoom(() => PlayerPrefs.SetInt("TicketCount", 0));
        Run("click Canvas/UiRoomNormal/ButtonTicket OnClickTicket");
        Assert.NotNull(At("Canvas/DialogTicketError(Clone)"));
        Assert.Null(At("Canvas/DialogTicket(Clone)"));
    }

    /// <summary>
    /// Backdates the private PauseTime field through reflection, in the yyyy/MM/dd HH:mm:ss form,
    /// so the room sees a pause of the given length when it resumes; if the field is renamed,
    /// GetField returns null and SetValue throws.
    /// </summary>
    void PauseFor(double seconds)
    {
        Run("pause");
        var room = GameObject.Find("Canvas/UiRoomNormal").GetComponent<UiRoomNormal>();
        typeof(UiRoomNormal).GetField("PauseTime", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(room, DateTime.Now.AddSeconds(-seconds).ToString("yyyy/MM/dd HH:mm:ss"));
        Run("resume", "wait 0.1");
    }

    [Fact]
    public void ALongPauseRestartsAtTheStudioScreenUnlessAPhotoOrPresentIsOpen()
    {
        StartInRoom();
        // A 100 second pause keeps the room; 200 seconds restarts at the studio screen unless an
        // image-save dialog is open.
        PauseFor(100);
        Assert.Equal("Room", Scene);

        // An empty object with the dialog's name under Canvas is enough to stop the restart.
        new GameObject("DialogImageSave(Clone)").transform.SetParent(GameObject.Find("Canvas").transform, false);
        PauseFor(200);
        Assert.Equal("Room", Scene);

        Destroy("Canvas/DialogImageSave(Clone)");
        PauseFor(200);
        Assert.Equal("Melvitia", Scene);
    }

    /// <summary>
    /// Object.Destroy is deferred to the end of the frame, so Host.Frames runs before the next
    /// pause.
    /// </summary>
    static void Destroy(string path) { UnityEngine.Object.Destroy(At(path)); Host.Frames(0); }
}

public class RoomRuleTests : GameTest
{
    [Fact]
    public void ACatComesFifteenMinutesAfterFoodAndLeavesFiveMinutesLater()
    {
        Start("Title");
        // 14 minutes is short of the wait, so the cat has not come.
        Slot(0, 12, Params.RoomCatStatusType.Wait, 14);
        Params.CalkRoomCatStatus(0, true);
        Assert.Equal(Params.RoomCatStatusType.Wait, Params.RoomCatStatus[0, 0]);

        // At 16 minutes, a call with false still leaves the slot waiting.
        Slot(0, 12, Params.RoomCatStatusType.Wait, 16);
        Params.CalkRoomCatStatus(0, false);
        Assert.Equal(Params.RoomCatStatusType.Wait, Params.RoomCatStatus[0, 0]);

        // Item 12 brings cats 12 and 13; one unseen cat makes the visit New.
        Params.LiblaryCatStatus[12] = Params.LiblaryCatStatusType.View;
        // Cat 13 is unseen, so the visit becomes New: the coin is set, cat 13 becomes New and cat
        // 14 is untouched.
        Params.CalkRoomCatStatus(0, true);
        Assert.Equal(Params.RoomCatStatusType.New, Params.RoomCatStatus[0, 0]);
        Assert.True(Params.RoomItemCoin[0, 0]);
        Assert.Equal(Params.LiblaryCatStatusType.View, Params.LiblaryCatStatus[12]);
        Assert.Equal(Params.LiblaryCatStatusType.New, Params.LiblaryCatStatus[13]);
        Assert.Equal(Params.LiblaryCatStatusType.Non, Params.LiblaryCatStatus[14]);

        // Now both cats have been seen, so the same visit is only Come.
        Slot(0, 12, Params.RoomCatStatusType.Wait, 16);
        Params.CalkRoomCatStatus(0, true);
        Assert.Equal(Params.RoomCatStatusType.Come, Params.RoomCatStatus[0, 0]);

        // After 4 minutes the cat stays; after 6 it has left (Bey).
        Slot(0, 12, Params.RoomCatStatusType.Come, 4);
        Params.CalkRoomCatStatus(0, true);
        Assert.Equal(Params.RoomCatStatusType.Come, Params.RoomCatStatus[0, 0]);
        Slot(0, 12, Params.RoomCatStatusType.Come, 6);
        Params.CalkRoomCatStatus(0, true);
        Assert.Equal(Params.RoomCatStatusType.Bey, Params.RoomCatStatus[0, 0]);
    }

    [Fact]
    public void EachNewCatRaisesTheLevelOnceAndLevelsOpenTheShop()
    {
        Start("Title");
        // Each call handles only one New slot: the level becomes 1, slot 0 becomes Come and slot 1
        // stays New.
        Slot(0, 0, Params.RoomCatStatusType.New, 0);
        Slot(1, 1, Params.RoomCatStatusType.New, 0);
        Params.CalcLevelUp();
        Assert.Equal(1, Params.LevelNo);
        Assert.Equal(Params.RoomCatStatusType.Come, Params.RoomCatStatus[0, 0]);
        Assert.Equal(Params.RoomCatStatusType.New, Params.RoomCatStatus[0, 1]);
        // Level 1 opens shop items 1 to 9 but not item 10.
        Assert.All(Enumerable.Range(1, 9), i => Assert.Equal(Params.ShopItemStatusType.New, Params.ShopItemStatus[i]));
        Assert.Equal(Params.ShopItemStatusType.Disable, Params.ShopItemStatus[10]);

        // Going from level 14 to 15 opens items 20 to 29 and room 2.
        Params.LevelNo = 14;
        Params.CalcLevelUp();
        Assert.Equal(15, Params.LevelNo);
        Assert.All(Enumerable.Range(20, 10), i => Assert.Equal(Params.ShopItemStatusType.New, Params.ShopItemStatus[i]));
        Assert.Equal(Params.ShopRoomStatusType.New, Params.ShopRoomStatus[2]);
        Assert.Equal(Params.ShopRoomStatusType.Disable, Params.ShopRoomStatus[0]);

        // Going from level 1 to 2 leaves item 30 locked.
        Params.LevelNo = 1;
        Slot(2, 2, Params.RoomCatStatusType.New, 0);
        Params.CalcLevelUp();
        Assert.Equal(2, Params.LevelNo);
        Assert.Equal(Params.ShopItemStatusType.Disable, Params.ShopItemStatus[30]);
    }

    [Fact]
    public void ATicketBackdatesEveryPlacedSlotAndARefillRestartsOnlyWaitingOrEmptyOnes()
    {
        Start("Title");
        Params.RoomPageMax = 1;
        Slot(0, 0, Params.RoomCatStatusType.Come, 1);
        Params.RoomItemCoin[0, 0] = true;
        Params.RoomItemPut[1, 0] = true;
        Params.RoomItemNo[1, 0] = 1;
        Params.RoomCatStatus[1, 0] = Params.RoomCatStatusType.Bey;
        // The ticket backdates every placed slot to 2000/01/01 and clears coins, resetting the
        // page-1 Bey slot to Wait; the empty slot is untouched.
        Params.CalcTicket();
        Assert.Equal("2000/01/01 00:00:00", Params.RoomItemPutTime[0, 0]);
        Assert.Equal("2000/01/01 00:00:00", Params.RoomItemPutTime[1, 0]);
        Assert.Equal(Params.RoomCatStatusType.Wait, Params.RoomCatStatus[1, 0]);
        Assert.False(Params.RoomItemCoin[0, 0]);
        Assert.False(Params.RoomItemPut[0, 1]);
        // With the put time so far back, the next calculation makes the visit New.
        Params.CalkRoomCatStatus(0, true);
        Assert.Equal(Params.RoomCatStatusType.New, Params.RoomCatStatus[0, 0]);

        Slot(0, 0, Params.RoomCatStatusType.Bey, 30);
        Slot(1, 1, Params.RoomCatStatusType.Come, 1);
        Slot(2, 2, Params.RoomCatStatusType.Wait, 10);
        string comeTime = Params.RoomItemComeTime[0, 1];
        // The refill restarts the Bey and Wait slots with a fresh put time, while the Come slot
        // keeps its status and come time.
        Params.CalcOkawari();
        Assert.Equal(Params.RoomCatStatusType.Wait, Params.RoomCatStatus[0, 0]);
        Assert.True((DateTime.Now - DateTime.Parse(Params.RoomItemPutTime[0, 0])).TotalSeconds < 60);
        Assert.True((DateTime.Now - DateTime.Parse(Params.RoomItemPutTime[0, 2])).TotalSeconds < 60);
        Assert.Equal(Params.RoomCatStatusType.Come, Params.RoomCatStatus[0, 1]);
        Assert.Equal(comeTime, Params.RoomItemComeTime[0, 1]);
    }
}
