/*
 * Plays through the whole tutorial from a fresh save, checking at each stage that only the
 * highlighted button takes effect and that the state moves to the expected stage.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : GameTest
{
    /// <summary>
    /// Presses the tutorial OK and waits a second for the next text or for the dialog to close.
    /// </summary>
    void Ok()
    {
        Run("click Canvas/DialogTutorial(Clone)/Line/ButtonOk OnClickOk", "wait 1");
    }

    [Fact]
    public void AFreshSaveWalksTheTutorialAndOnlyItsButtonAnswersAtEachStep()
    {
        Start();
        Run("wait 4", "tap 540 960", "wait 3");
        Assert.Equal(Localize.TutorialText1[1], TextAt("Canvas/DialogTutorial(Clone)/Line/Text"));
        Ok();
        Assert.Equal(Localize.TutorialText2[1], TextAt("Canvas/DialogTutorial(Clone)/Line/Text"));
        Ok();
        Assert.Null(At("Canvas/DialogTutorial(Clone)"));
        Assert.NotNull(At("Canvas/IconTutorialItem(Clone)"));
        Assert.Equal(Params.TutorialType.ItemButtonWait, Params.Tutorial);
        // While waiting for the item button, the other room buttons do nothing: the scene stays
        // Room and no dialog opens.
        Run("click Canvas/UiRoomNormal/ButtonLibrary OnClickLibrary", "click Canvas/UiRoomNormal/ButtonShop OnClickShop",
            "click Canvas/UiRoomNormal/ButtonSetting OnClickSetting", "click Canvas/UiRoomNormal/ButtonTicket OnClickTicket", "wait 2");
        Assert.Equal("Room", Scene);
        Assert.DoesNotContain(GameObject.Find("Canvas").transform.Cast<Transform>(), t => t.gameObject.name.StartsWith("Dialog"));

        Run("click Canvas/UiRoomNormal/ButtonItem OnClickItem", "wait 2");
        Assert.Equal("Item", Scene);
        // Cancel is ignored on the food list, and choosing the first food moves on to
        // CatWaitMessage.
        Run("click Canvas/UiItemGohan(Clone) OnClickCancel", "wait 1");
        Assert.Equal("Item", Scene);
        Run("click Canvas/UiItemGohan(Clone)/Scroll View/Scroll Content/Page00/Button1 OnClickGohan 0");
        Assert.Equal(Params.TutorialType.CatWaitMessage, Params.Tutorial);
        // Cancel is ignored while placing the food; Enter places it and shows the third text.
        Run("click Canvas/DialogUiItemGohan(Clone)/Line/ButtonItemPut OnClickItemPut", "wait 2",
            "click Canvas/UiRoomItemPut/ButtonCancel OnClickCancel", "wait 1");
        Assert.Equal("RoomItemPut", Scene);
        Run("click Canvas/UiRoomItemPut/ButtonEnter OnClickEnter", "wait 2");
        Assert.Equal(Localize.TutorialText3[1], TextAt("Canvas/DialogTutorial(Clone)/Line/Text"));
        Ok();
        Assert.NotNull(At("Canvas/IconTutorialTicket(Clone)"));
        Run("click Canvas/UiRoomNormal/ButtonLibrary OnClickLibrary", "click Canvas/UiRoomNormal/ButtonShop OnClickShop",
            "click Canvas/UiRoomNormal/ButtonItem OnClickItem", "wait 2");
        Assert.Equal("Room", Scene);

        Run("click Canvas/UiRoomNormal/ButtonTicket OnClickTicket", "wait 0.5");
        Assert.Null(At("Canvas/IconTutorialTicket(Clone)"));
        Assert.Equal(Params.TutorialType.CatCome, Params.Tutorial);
        // No is refused during CatCome, so the ticket dialog stays open until Yes.
        Run("click Canvas/DialogTicket(Clone)/Line/ButtonNo OnClickNo", "wait 1");
        Assert.NotNull(At("Canvas/DialogTicket(Clone)"));
        Run("click Canvas/DialogTicket(Clone)/Line/ButtonYes OnClickYes", "wait 6",
            "click Canvas/UiRoomNewCat(Clone)/ButtonOk OnClickOk", "wait 2");
        Assert.Equal(Localize.TutorialText4[1], TextAt("Canvas/DialogTutorial(Clone)/Line/Text"));
        Ok();
        Assert.Equal(Localize.TutorialText5[1], TextAt("Canvas/DialogTutorial(Clone)/Line/Text"));
        Ok();
        Assert.Equal(Params.TutorialType.Finish, Params.Tutorial);
        Assert.Null(At("Canvas/DialogTutorial(Clone)"));

        // After Finish the buttons work normally again.
        Run("click Canvas/UiRoomNormal(Clone)/ButtonSetting OnClickSetting");
        Assert.NotNull(At("Canvas/DialogSetting(Clone)"));
        Run("click Canvas/DialogSetting(Clone) OnClickCancel", "wait 1", "click Canvas/UiRoomNormal(Clone)/ButtonShop OnClickShop", "wait 2");
        Assert.Equal("Shop", Scene);
    }
}
