/*
 * Drives putting and pulling room items through the UI and checks the outcome in Params,
 * PlayerPrefs and the room's objects, while ItemRuleTests calls the Params rules directly. UI
 * tests prepare a save inside the StartInRoom callback with Own and GameTest.Put, open the item or
 * food list, choose a button, then press the dialog's put button to reach the RoomItemPut scene.
 * In that scene taps set Params.ItemPutX and ItemPutY, and ButtonEnter or ButtonCancel finish the
 * put. Rule tests fill Params arrays with Slot and Pending, then call CheckRoomItem2ItemSize,
 * CheckRoomGohanDouble, CalkItemPut and CalkItemPull.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ItemTests : GameTest
{
    /// <summary>Owns these shop items (food and things alike) in the save.</summary>
    static void Own(params int[] items)
    {
        // The saved ShopItemStatus000 value is "Buy".
        PlayerPrefs.SetString("ShopItemStatus000", "Buy");
        int itemCount = 0, gohanCount = 0;
        foreach (var item in items)
        {
            // Foods and things are numbered separately by Params.ItemGohan, each going into the
            // next GohanNo or ItemNo key. For example, Own(10) with item 10 a food writes
            // GohanNo000 = 10, GohanCount 1 and ItemCount 0.
            if (Params.ItemGohan[item] == Params.ItemGohanType.Gohan) PlayerPrefs.SetInt(string.Format("GohanNo{0:D3}", gohanCount++), item);
            else PlayerPrefs.SetInt(string.Format("ItemNo{0:D3}", itemCount++), item);
        }
        PlayerPrefs.SetInt("ItemCount", itemCount);
        PlayerPrefs.SetInt("GohanCount", gohanCount);
    }

    void OpenPut(string list, string pick, string put)
    {
        // Picks Button1 of the first page with the given handler and argument 0, then presses the
        // given put button and waits for the put scene.
        Run("click Canvas/UiRoomNormal/ButtonItem OnClickItem", "wait 2",
            "click Canvas/" + list + "/Scroll View/Scroll Content/Page00/Button1 " + pick + " 0", "wait 0.5",
            "click " + put + " OnClickItemPut", "wait 2");
    }

    [Fact]
    public void TheFirstFoodIsPutWhereTheTouchPointsAndTheRoomShowsIt()
    {
        StartInRoom();
        OpenPut("UiItemGohan(Clone)", "OnClickGohan", "Canvas/DialogUiItemGohan(Clone)/Line/ButtonItemPut");
        Assert.Equal("RoomItemPut", Scene);
        // A tap at the screen centre puts the first food at y 5, shown at local z 2.5, half a unit
        // per cell.
        Run("tap 540 960");
        Assert.Equal(new Vector3(0, 0, 2.5f), At("Room/RoomBase/Item").transform.localPosition);
        Run("click Canvas/UiRoomItemPut/ButtonEnter OnClickEnter", "wait 2");
        Assert.Equal("Room", Scene);
        Assert.True(Params.RoomItemPut[0, 0]);
        Assert.Equal(0, Params.RoomItemNo[0, 0]);
        Assert.Equal(5, Params.RoomItemYpos[0, 0]);
        Assert.Equal(1, Params.GohanPutCount[0]);
        Assert.NotNull(At("Room/RoomBase/Item0/room_item_lv001(Clone)"));
        // Rereading the prefs shows the Y of 5 was written under the key for room 0, slot 0, in
        // Put's key layout.
        PlayerPrefs.Reload();
        Assert.Equal(5, PlayerPrefs.GetInt("RoomItemYpos000000"));
    }

    [Fact]
    public void ATouchMapsToACellClampedInsideTheRoom()
    {
        StartInRoom(() => Own(10));
        OpenPut("UiItemGohan(Clone)", "OnClickGohan", "Canvas/DialogUiItemGohan(Clone)/Line/ButtonItemPut");
        // Taps map to cells: (1080, 1152) gives (8, 6), (0, 1920) is clamped to (-8, 6) and (756,
        // 960) gives (7, 5).
        Run("tap 1080 1152");
        Assert.Equal((8, 6), (Params.ItemPutX, Params.ItemPutY));
        Run("tap 0 1920");
        Assert.Equal((-8, 6), (Params.ItemPutX, Params.ItemPutY));
        Run("tap 756 960");
        Assert.Equal((7, 5), (Params.ItemPutX, Params.ItemPutY));
        // Below the room's front edge the touch is ignored.
        Run("tap 540 0");
        Assert.Equal((7, 5), (Params.ItemPutX, Params.ItemPutY));
        // The ignored tap leaves the marker at cell (7, 5), that is (3.5, 0, 2.5) at half a unit
        // per cell.
        Assert.Equal(new Vector3(3.5f, 0, 2.5f), At("Room/RoomBase/Item").transform.localPosition);
    }

    [Fact]
    public void PuttingIsRefusedForAnOverlapOrASecondFood()
    {
        // Food 0 sits in slot 0 at (8, -6) and item 2 in slot 1 at (0, 0); the list holds thing 1
        // and foods 0 and 10.
        StartInRoom(() => { Own(0, 10, 1); Put(0, 0, 0, "Wait", x: 8, y: -6); Put(0, 1, 2, "Wait"); });
        OpenPut("UiItem", "OnClickItem", "Canvas2/DialogUiItem(Clone)/Line/ButtonItemPut");
        Assert.Equal(1, Params.ItemPutNo);
        // Entering with no tap brings the overlap error instead of a put.
        Run("click Canvas/UiRoomItemPut/ButtonEnter OnClickEnter");
        Assert.NotNull(At("Canvas/DialogItemSetError(Clone)"));
        Run("click Canvas/DialogItemSetError(Clone)/Line/ButtonCancel OnClickCancel", "wait 1",
            "click Canvas/UiRoomItemPut/ButtonCancel OnClickCancel", "wait 2");
        // Cancelling leaves the first thing in the list unplaced.
        Assert.False(Params.ItemPut[0]);

        // Button2 of the food list, argument 1, is food 10. Food 0 is already in the room, so
        // entering brings the food error and food 10's count stays 0.
        Run("click Canvas/UiRoomNormal/ButtonItem OnClickItem", "wait 2",
            "click Canvas/UiItem/ButtonGohan OnClickGohan", "wait 0.5",
            "click Canvas/UiItemGohan(Clone)/Scroll View/Scroll Content/Page00/Button2 OnClickGohan 1", "wait 0.5",
            "click Canvas/DialogUiItemGohan(Clone)/Line/ButtonItemPut OnClickItemPut", "wait 2");
        Assert.Equal(10, Params.ItemPutNo);
        Run("click Canvas/UiRoomItemPut/ButtonEnter OnClickEnter");
        Assert.NotNull(At("Canvas/DialogGohanError(Clone)"));
        Run("click Canvas/DialogGohanError(Clone)/Line/ButtonOk OnClickOk", "wait 1");
        Assert.Null(At("Canvas/DialogGohanError(Clone)"));
        Assert.False(Params.ItemPutDialog);
        Assert.Equal(0, Params.GohanPutCount[1]);
    }

    [Fact]
    public void ASixthItemIsRefusedAndAPlacedItemCanBePulled()
    {
        StartInRoom(() =>
        {
            // Items 1 and 2 are owned, and list entry 1, item 2, is saved as placed.
            Own(1, 2);
            PlayerPrefs.SetInt("ItemPut001", 1);
            int[] items = { 2, 3, 4, 6, 7 };
            // Fills slots 0–4 with items 2, 3, 4, 6 and 7 at x = -8, -4, 0, 4 and 8, all at y =
            // -6.
            for (int i = 0; i < 5; i++) Put(0, i, items[i], "Wait", x: -8 + 4 * i, y: -6);
        });
        OpenPut("UiItem", "OnClickItem", "Canvas2/DialogUiItem(Clone)/Line/ButtonItemPut");
        Run("click Canvas/UiRoomItemPut/ButtonEnter OnClickEnter");
        // A sixth item is refused with DialogItem5Error and stays unplaced.
        Assert.NotNull(At("Canvas/DialogItem5Error(Clone)"));
        Assert.False(Params.ItemPut[0]);
        Run("click Canvas/DialogItem5Error(Clone)/Line/ButtonOk OnClickOk", "wait 1",
            "click Canvas/UiRoomItemPut/ButtonCancel OnClickCancel", "wait 2",
            "click Canvas/UiRoomNormal/ButtonItem OnClickItem", "wait 2",
            "click Canvas/UiItem/Scroll View/Scroll Content/Page00/Button2 OnClickItem 1", "wait 0.5");
        // For a placed item the dialog hides the put button and offers a pull.
        Assert.False(At("Canvas2/DialogUiItem(Clone)/Line/ButtonItemPut").activeSelf);
        Run("click Canvas2/DialogUiItem(Clone)/Line/ButtonItemPull OnClickItemPull", "wait 0.5",
            "click Canvas2/DialogUiItemPull(Clone)/Line/ButtonYes OnClickYes", "wait 1");
        // Pulling item 2 clears its list flag and the first room slot holding it, slot 0. Slot 1
        // is untouched and the put button returns.
        Assert.False(Params.ItemPut[1]);
        Assert.False(Params.RoomItemPut[0, 0]);
        Assert.True(Params.RoomItemPut[0, 1]);
        Assert.True(At("Canvas2/DialogUiItem(Clone)/Line/ButtonItemPut").activeSelf);
    }

    [Fact]
    public void TwentyItemsMakeThreePagesThatLoadAsTheySwipeIn()
    {
        // Takes the first 20 ids from 1–25 that are things rather than foods.
        StartInRoom(() => Own(Enumerable.Range(1, 25).Where(i => Params.ItemGohan[i] == Params.ItemGohanType.Item).Take(20).ToArray()));
        Run("click Canvas/UiRoomNormal/ButtonItem OnClickItem", "wait 2");
        var content = "Canvas/UiItem/Scroll View/Scroll Content/";
        // Twenty items fill three pages with four buttons on the last; Page02's models are not
        // built yet.
        Assert.NotNull(At(content + "Page02/Button4"));
        Assert.Null(At(content + "Page02/Button5"));
        Assert.Null(At(content + "Page03"));
        Assert.Null(At(content + "Page02/Button1/Item"));
        Run("swipe Canvas/UiItem/Scroll View -300");
        Assert.Equal(1, At("Canvas/UiItem/Scroll View").GetComponent<PagingScrollViewController>().GetPage());
        // Reaching page 1 builds Page02's models. ItemNo[16], the 17th item, is Page02's first,
        // shown with its number plus one in three digits.
        Assert.NotNull(At(content + "Page02/Button1/Item/item_lv" + (Params.ItemNo[16] + 1).ToString("D3") + "(Clone)"));
        Run("swipe Canvas/UiItem/Scroll View -300", "swipe Canvas/UiItem/Scroll View -300");
        // Two more left swipes stop at page 2, the last; a right swipe goes back one page.
        Assert.Equal(2, At("Canvas/UiItem/Scroll View").GetComponent<PagingScrollViewController>().GetPage());
        Run("swipe Canvas/UiItem/Scroll View 300");
        Assert.Equal(1, At("Canvas/UiItem/Scroll View").GetComponent<PagingScrollViewController>().GetPage());
    }

    [Fact]
    public void ThePutScreensPageButtonsMoveBetweenRooms()
    {
        // Two rooms are saved, the second of type 2.
        StartInRoom(() => { PlayerPrefs.SetInt("RoomPageMax", 1); PlayerPrefs.SetInt("RoomTypeNo001", 2); });
        OpenPut("UiItemGohan(Clone)", "OnClickGohan", "Canvas/DialogUiItemGohan(Clone)/Line/ButtonItemPut");
        Run("click Canvas/UiRoomItemPutButtonRight(Clone) OnClickRight", "wait 1");
        Assert.Equal(1, Params.RoomPage);
        Assert.NotNull(At("Room/RoomBase/room_02(Clone)"));
        // On the last room the right button is removed, and the counter reads "2/2".
        Assert.Null(At("Canvas/UiRoomItemPutButtonRight(Clone)"));
        Assert.Equal("2/2", TextAt("CanvasEffectRoomItemPut/IconRoom/TextNo"));
        Run("click Canvas/UiRoomItemPutButtonLeft(Clone) OnClickLeft", "wait 1");
        Assert.Equal(0, Params.RoomPage);
        Assert.Equal("1/2", TextAt("CanvasEffectRoomItemPut/IconRoom/TextNo"));
        Assert.NotNull(At("Room/RoomBase/room_00(Clone)"));
        Run("click Canvas/UiRoomItemPut/ButtonEnter OnClickEnter", "wait 2");
        // Moving back to room 0 and entering puts the food in room 0, slot 0.
        Assert.True(Params.RoomItemPut[0, 0]);
    }
}

public class ItemRuleTests : GameTest
{
    /// <summary>
    /// Sets the pending put that CalkItemPut and both checks read.
    /// </summary>
    static void Pending(int item, int x, int y)
    {
        Params.ItemPutNo = item;
        Params.ItemPutX = x;
        Params.ItemPutY = y;
    }

    [Fact]
    public void FootprintsOverlapOnlyWhenTheyCrossAndARoomTakesOneFood()
    {
        Start("Title");
        // Item 1 occupies slot 0 at (0, 0); item 2 is then tried at three places.
        Slot(0, 1, Params.RoomCatStatusType.Wait);
        Pending(2, 4, 0);
        Assert.False(Params.CheckRoomItem2ItemSize(0));
        Pending(2, 3, 3);
        Assert.True(Params.CheckRoomItem2ItemSize(0));
        Pending(2, 0, -4);
        Assert.False(Params.CheckRoomItem2ItemSize(0));
        // Item 11 is 6 wide: at x 4 it reaches back to x 1, over item 1's edge at 2.
        Pending(11, 4, 0);
        Assert.True(Params.CheckRoomItem2ItemSize(0));

        // Food 10 alone is accepted. Once slot 1 holds food 0 a second food is refused, while item
        // 2, a thing, passes the food check.
        Pending(10, 8, 6);
        Assert.False(Params.CheckRoomGohanDouble());
        Slot(1, 0, Params.RoomCatStatusType.Wait, x: -8, y: -6);
        Assert.True(Params.CheckRoomGohanDouble());
        Pending(2, 8, 6);
        Assert.False(Params.CheckRoomGohanDouble());
    }

    [Fact]
    public void PuttingReleasesWhatItCoversAndTakesTheFirstFreeSlot()
    {
        Start("Title");
        // List entry 0 is item 1, placed; entry 1 is item 2, unplaced and new. Food entry 0 is
        // food 0, counted twice; food entry 1 is food 10, new and uncounted.
        Params.ItemNo[0] = 1; Params.ItemPut[0] = true;
        Params.ItemNo[1] = 2; Params.ItemPut[1] = false; Params.ItemNew[1] = true;
        Params.GohanNo[0] = 0; Params.GohanPutCount[0] = 2;
        Params.GohanNo[1] = 10; Params.GohanPutCount[1] = 0; Params.GohanNew[1] = true;
        string foodTime = DateTime.Now.AddMinutes(-10).ToString("yyyy/MM/dd HH:mm:ss");
        // Slot 0 holds item 1 waiting at (0, 0), slot 1 food 0 in Bey at (8, 6), and slot 2 item 3
        // in Come at (-8, -6), all put 60 minutes ago.
        Slot(0, 1, Params.RoomCatStatusType.Wait, 60);
        Slot(1, 0, Params.RoomCatStatusType.Bey, 60, 8, 6);
        Slot(2, 3, Params.RoomCatStatusType.Come, 60, -8, -6);
        string comeSlotTime = Params.RoomItemPutTime[0, 2];

        // A food over the empty bowl: the bowl goes back, the new food is counted and restarts the
        // timers of the slots that wait or whose cat has left.
        Pending(10, 7, 5);
        Params.CalkItemPut();
        // Putting food 10 at (7, 5) replaces the food in slot 1: food 0's count falls from 2 to 1
        // and food 10's rises to 1 and loses its new flag.
        Assert.Equal(1, Params.GohanPutCount[0]);
        Assert.Equal(1, Params.GohanPutCount[1]);
        Assert.False(Params.GohanNew[1]);
        Assert.Equal(10, Params.RoomItemNo[0, 1]);
        Assert.Equal((7, 5), (Params.RoomItemXpos[0, 1], Params.RoomItemYpos[0, 1]));
        // The waiting slot 0 restarts from now, while the Come slot keeps both its time and its
        // status.
        Assert.True((DateTime.Now - DateTime.Parse(Params.RoomItemPutTime[0, 0])).TotalSeconds < 60);
        Assert.Equal(comeSlotTime, Params.RoomItemPutTime[0, 2]);
        Assert.Equal(Params.RoomCatStatusType.Come, Params.RoomCatStatus[0, 2]);

        // A thing over item 1: item 1 goes back to the list; the new one shares the food's timer.
        Params.RoomItemPutTime[0, 1] = foodTime;
        Pending(2, 1, 1);
        Params.CalkItemPut();
        // Item 2 at (1, 1) covers item 1 in slot 0, so item 1 returns to the list. Item 2 takes
        // the freed slot 0, waiting on the food's time, and slot 3 stays empty.
        Assert.False(Params.ItemPut[0]);
        Assert.True(Params.ItemPut[1]);
        Assert.False(Params.ItemNew[1]);
        Assert.Equal(2, Params.RoomItemNo[0, 0]);
        Assert.Equal(foodTime, Params.RoomItemPutTime[0, 0]);
        Assert.Equal(Params.RoomCatStatusType.Wait, Params.RoomCatStatus[0, 0]);
        Assert.False(Params.RoomItemPut[0, 3]);
    }

    [Fact]
    public void PullingClearsOnlyTheFirstSlotHoldingTheItem()
    {
        Start("Title");
        // A second room page exists, so room 1 is searched too.
        Params.RoomPageMax = 1;
        Params.ItemNo[3] = 5; Params.ItemPut[3] = true;
        Params.RoomItemPut[1, 2] = true; Params.RoomItemNo[1, 2] = 5;
        Params.RoomItemPut[1, 4] = true; Params.RoomItemNo[1, 4] = 5;
        Params.RoomItemPut[0, 0] = true; Params.RoomItemNo[0, 0] = 6;
        // Pulling list entry 3, item 5, clears [1, 2], the first slot holding it, leaving [1, 4]
        // and the other item at [0, 0].
        Params.CalkItemPull(3);
        Assert.False(Params.ItemPut[3]);
        Assert.False(Params.RoomItemPut[1, 2]);
        Assert.True(Params.RoomItemPut[1, 4]);
        Assert.True(Params.RoomItemPut[0, 0]);
    }
}
