/*
 * Walks the four shop pages through the UI: items, rooms, tickets and coin packs. Statuses are
 * seeded in PlayerPrefs under three-digit keys such as ShopItemStatus001 before the room starts.
 * Each purchase goes through the item dialog, then the buy confirmation, then the finish dialog.
 * Coin packs go through the Prime31 GoogleIAB, which answers unpaid unless AnswerPaidInTests(true)
 * is set.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
    /// <summary>
    /// Path to the first page of the item list, used with a "Canvas/" prefix for At and without it
    /// for Click.
    /// </summary>
    const string Page0 = "UiShopItem(Clone)/Scroll View/Scroll Content/Page00/";

    /// <summary>
    /// Opens the shop from the room, waits for the scene, then presses a page button.
    /// </summary>
    void OpenShop(string page, string method)
    {
        Click("UiRoomNormal/ButtonShop", "OnClickShop");
        Run("wait 2");
        Click("UiShop/Page/" + page, method);
    }

    [Fact]
    public void TheItemPageShowsEachStatusAndBuyingTakesThePriceAndOwnsTheItem()
    {
        StartInRoom(() =>
        {
            PlayerPrefs.SetInt("CoinCount", 100);
            PlayerPrefs.SetString("ShopItemStatus001", "New");
            PlayerPrefs.SetString("ShopItemStatus002", "View");
            PlayerPrefs.SetString("ShopItemStatus007", "View");
        });
        OpenShop("ButtonItem", "OnClickItem");
        // Button N shows the item whose index is passed as N-1 when clicked.
        Assert.NotNull(At("Canvas/" + Page0 + "Button1/Soldout(Clone)"));
        Assert.Null(At("Canvas/" + Page0 + "Button1/TextPrice"));
        Assert.NotNull(At("Canvas/" + Page0 + "Button2/New(Clone)"));
        Assert.Equal("10", TextAt("Canvas/" + Page0 + "Button2/TextPrice"));
        Assert.Null(At("Canvas/" + Page0 + "Button3/New(Clone)"));
        Assert.NotNull(At("Canvas/" + Page0 + "Button3/IconCoin(Clone)"));
        // A locked item shows a question mark and no name, and clicking it opens no dialog.
        Assert.NotNull(At("Canvas/" + Page0 + "Button4/IconQuestion(Clone)"));
        Assert.Null(At("Canvas/" + Page0 + "Button4/TextName"));
        Run("click Canvas/" + Page0 + "Button4 OnClickItem 3");
        Assert.Null(GameObject.Find("DialogUiShopItem(Clone)"));

        Click(Page0 + "Button2", "OnClickItem", 1);
        Click("DialogUiShopItem(Clone)/Line/ButtonBuy", "OnClickBuy");
        Click("DialogUiShopItemBuy(Clone)/Line/ButtonYes", "OnClickYes");
        // Item 1 costs 10, so 100 becomes 90; the item is marked bought, added to the owned list
        // and flagged as new.
        Assert.Equal(90, Params.CoinCount);
        Assert.Equal(Params.ShopItemStatusType.Buy, Params.ShopItemStatus[1]);
        Assert.Equal(1, Params.ItemCount);
        Assert.Equal(1, Params.ItemNo[0]);
        Assert.True(Params.NewIconItem);
        Assert.NotNull(At("Canvas/" + Page0 + "Button2/Soldout(Clone)"));
        Assert.Null(At("Canvas/" + Page0 + "Button2/TextPrice"));
        Click("DialogUiShopItemBuyFinish(Clone)/Line/ButtonNo", "OnClickNo");
        Run("wait 1");

        Click(Page0 + "Button8", "OnClickItem", 7);
        Click("DialogUiShopItem(Clone)/Line/ButtonBuy", "OnClickBuy");
        // Item 7 costs more than the remaining 90 coins, so the error replaces the confirmation
        // and nothing is charged.
        Assert.NotNull(GameObject.Find("DialogUiShopItemBuyError(Clone)"));
        Assert.Null(GameObject.Find("DialogUiShopItemBuy(Clone)"));
        Assert.Equal(90, Params.CoinCount);
    }

    [Fact]
    public void ARoomCostsTheLevelsCoinsAndAddsAPageUpToTheMaximum()
    {
        StartInRoom(() =>
        {
            PlayerPrefs.SetInt("LevelNo", 5);
            PlayerPrefs.SetInt("CoinCount", 1000);
            PlayerPrefs.SetString("ShopRoomStatus000", "View");
            PlayerPrefs.SetString("ShopRoomStatus001", "New");
        });
        OpenShop("ButtonRoom", "OnClickRoom");
        Click("UiShopRoom(Clone)/Scroll View/Scroll Content/Page00/Button2", "OnClickRoom", 1);
        Click("DialogUiShopRoom(Clone)/Line/ButtonBuy", "OnClickBuy");
        Click("DialogUiShopRoomBuy(Clone)/Line/ButtonYes", "OnClickYes");
        // A room costs the current level's coin; the second page opens with room type 1.
        Assert.Equal(1000 - Params.LevelCoin[5], Params.CoinCount);
        Assert.Equal(1, Params.RoomPageMax);
        Assert.Equal(1, Params.RoomTypeNo[1]);
        Click("DialogUiShopRoomBuyFinish(Clone)/Line/ButtonOk", "OnClickOk");
        Run("wait 1");

        // At ROOM_MAX another room is refused with the maximum text, and no coins are taken.
        Params.RoomPageMax = Params.ROOM_MAX;
        Click("UiShopRoom(Clone)/Scroll View/Scroll Content/Page00/Button1", "OnClickRoom", 0);
        Click("DialogUiShopRoom(Clone)/Line/ButtonBuy", "OnClickBuy");
        Assert.Equal(Localize.DialogUiShopRoomMaxText[1], TextAt("Canvas2/DialogUiShopRoomBuyError(Clone)/Line/Text"));
        Assert.Equal(1000 - Params.LevelCoin[5], Params.CoinCount);
    }

    [Fact]
    public void TicketsCostTheLevelsCoinsTimesThePriceOrGiveTheError()
    {
        StartInRoom(() => { PlayerPrefs.SetInt("LevelNo", 2); PlayerPrefs.SetInt("CoinCount", 200); });
        OpenShop("ButtonTicket", "OnClickTicket");
        Click("UiShopTicket(Clone)/Page/Button2", "OnClickTicket", 1);
        Click("DialogUiShopTicket(Clone)/Line/ButtonBuy", "OnClickBuy");
        Click("DialogUiShopTicketBuy(Clone)/Line/ButtonYes", "OnClickYes");
        // Pack 1 costs three times the level coin and adds five tickets to the one already held.
        Assert.Equal(200 - Params.LevelCoin[2] * 3, Params.CoinCount);
        Assert.Equal(1 + 5, Params.TicketCount);
        Click("DialogUiShopTicketBuyFinish(Clone)/Line/ButtonOk", "OnClickOk");
        Run("wait 1");

        // Pack 3 is beyond the remaining coins, so the error opens and the ticket count stays 6.
        Click("UiShopTicket(Clone)/Page/Button4", "OnClickTicket", 3);
        Click("DialogUiShopTicket(Clone)/Line/ButtonBuy", "OnClickBuy");
        Assert.NotNull(GameObject.Find("DialogUiShopTicketBuyError(Clone)"));
        Assert.Equal(6, Params.TicketCount);
    }

    [Fact]
    public void CoinPacksAskBillingWhichAnswersUnpaidAndCancelGoesBackToTheRoom()
    {
        StartInRoom(() => PlayerPrefs.SetInt("CoinCount", 50));
        OpenShop("ButtonCoin", "OnClickCoin");
        Click("UiShopCoin(Clone)/Page/Button2", "OnClickCoin", 1);
        Click("DialogUiShopCoin(Clone)/Line/ButtonBuy", "OnClickBuy");
        // The billing stub logs the request as unpaid; the dialog closes without a finish dialog
        // and the coins stay at 50.
        Assert.Contains("GoogleIAB.purchaseProduct: net.melvitia.catcolle.product2 (unpaid)", Debug.Lines);
        Run("wait 1");
        Assert.Null(GameObject.Find("DialogUiShopCoin(Clone)"));
        Assert.Null(GameObject.Find("DialogUiShopCoinBuyFinish(Clone)"));
        Assert.Equal(50, Params.CoinCount);

        Click("UiShopCoin(Clone)", "OnClickCancel");
        Click("UiShop(Clone)", "OnClickCancel");
        Run("wait 2");
        Assert.Equal("Room", Scene);
    }

    [Fact]
    public void APaidCoinPackAddsTheLevelsCoinsTimesTheMultiplier()
    {
        StartInRoom(() => { PlayerPrefs.SetInt("LevelNo", 3); PlayerPrefs.SetInt("CoinCount", 50); });
        OpenShop("ButtonCoin", "OnClickCoin");
        Click("UiShopCoin(Clone)/Page/Button3", "OnClickCoin", 2);
        // The finally block restores unpaid answers even if the click fails, so later tests keep
        // the default.
        GoogleIAB.AnswerPaidInTests(true);
        try { Click("DialogUiShopCoin(Clone)/Line/ButtonBuy", "OnClickBuy"); }
        finally { GoogleIAB.AnswerPaidInTests(false); }
        Run("wait 1");
        Assert.NotNull(GameObject.Find("DialogUiShopCoinBuyFinish(Clone)"));
        // Pack 2 pays ten times the level-3 coin, and the purchase is consumed.
        Assert.Equal(50 + Params.LevelCoin[3] * 10, Params.CoinCount);
        Assert.Contains(Debug.Lines, l => l.StartsWith("prime31 consumePurchaseSucceededEvent"));
    }
}
