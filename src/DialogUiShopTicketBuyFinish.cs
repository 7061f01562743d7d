/*
 * Shows the shop's ticket purchase-complete dialog and performs the purchase itself in Start. It
 * destroys the open DialogUiShopTicket clone, fills the localized title and message, subtracts the
 * price from coins, adds the tickets, logs an analytics event and plays a sound. Because this runs
 * in Start, each instance of this dialog charges once. OK closes it with the same shrink-and-fade
 * as the error dialog, fading the RawImage from 0.812 alpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogUiShopTicketBuyFinish : MonoBehaviour
{
    RawImage RawImage;

    SoundController SoundController;

    void Start()
    {
        RawImage = transform.FindChild("RawImage").GetComponent<RawImage>();

        SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

        Destroy(GameObject.Find("DialogUiShopTicket(Clone)"));

        if(Localize.Language == (int)Localize.LanguageType.Cn ||
            Localize.Language == (int)Localize.LanguageType.Tw)
        {
            transform.FindChild("Line/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
        }

        // The inner format turns the ticket multiplier for the selected shop slot into a count
        // phrase, which is then placed into the finish message.
        transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = string.Format(Localize.DialogUiShopBuyFinishText[Localize.Language], (string.Format(Localize.TicketCountName[Localize.Language], Params.TicketBuyMultiply[Params.ShopTicketNo])));

        transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().text = Localize.DialogUiShopTicketBuyTitleText[Localize.Language];

        // Cost scales with level: if LevelCoin for the current level were 10 and the slot's price
        // 3, 30 coins would be subtracted.
        Params.SubCoinCount(Params.LevelCoin[Params.LevelNo] * Params.TicketBuyPrice[Params.ShopTicketNo]);
        Params.AddTicketCount(Params.TicketBuyMultiply[Params.ShopTicketNo]);
        // The level goes in as label text and the shop slot index as the event value.
        Params.GoogleAnalytics.LogEvent("Android_Shop", "Ticket", string.Format("Level{0}", Params.LevelNo), Params.ShopTicketNo);

        SoundController.SeFlashPlay();
    }

    public void OnClickOk()
    {
        iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0.0f, "y", 0.0f, "z", 0.0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));

        // Alpha is reset to 0.812 so it matches the start value of the fade tween below.
        RawImage.color = new Color( RawImage.color.r, RawImage.color.g, RawImage.color.b, 0.812f);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.812f, "to", 0.0f, "time", 0.4f, "onupdate", "SetAlpha"));

        SoundController.SeYesPlay();
    }

    void SetAlpha(float value)
    {
        RawImage.color = new Color(RawImage.color.r, RawImage.color.g, RawImage.color.b, value);
    }

    /// <summary>
    /// Runs when the 0.4 s shrink tween completes.
    /// </summary>
    void iTweenCallback()
    {
        Destroy(gameObject);
    }
}
