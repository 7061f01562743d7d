/*
 * Shows the reward from a present, grants it once when the dialog starts, and closes with an
 * animation. Start reads Params.PresentConfirmType to choose coins or a ticket, writes the
 * localized message, credits the reward through Params and logs an analytics event. OnClickOk
 * shrinks the Line panel while SetAlpha fades the RawImage backdrop. When the shrink ends, iTween
 * calls iTweenCallback, which clears Params.isRoomDialog, may put the present button back, and
 * destroys the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogPresentGet : MonoBehaviour
{
    //--------------------------------------------------------------------------

    private GameObject GameObjectCanvas;
    private GameObject GameObjectPrefab;

    /// <summary>
    /// Backdrop whose alpha SetAlpha drives while the dialog closes.
    /// </summary>
    private RawImage RawImage;

    private SoundController SoundController;
    
    //--------------------------------------------------------------------------

    private void Start()
    {
        GameObjectCanvas = GameObject.Find("Canvas");

        RawImage = transform.FindChild("RawImage").GetComponent<RawImage>();

        SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

        // Cn and Tw switch both text labels to Localize.FontArial; other languages keep the font
        // set in the prefab.
        if (Localize.Language == (int)Localize.LanguageType.Cn ||
            Localize.Language == (int)Localize.LanguageType.Tw)
        {
            transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;

            transform.FindChild("Line/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
        }        

        transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().text = Localize.PresentText[Localize.Language];

        // The reward is granted inside Start, so each dialog instance credits it exactly once. A
        // PresentType with no case here grants nothing and leaves the message text as the prefab
        // has it.
        switch (Params.PresentConfirmType)
        {
            case Params.PresentType.Review:

                transform.FindChild("Line/Ticket").gameObject.SetActive(false);

                // Review gives the level's coin value times PresentReviewMultiply and hides the
                // ticket icon. For example, LevelCoin[LevelNo] = 100 with a multiplier of 3 shows
                // and adds 300 coins. The text and AddCoinCount each compute the product, so the
                // two expressions must change together.
                transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = string.Format(Localize.DialogPresentGetTextCoin[Localize.Language], Params.LevelCoin[Params.LevelNo] * Params.PresentReviewMultiply);

                Params.AddCoinCount(Params.LevelCoin[Params.LevelNo] * Params.PresentReviewMultiply);

                Params.GoogleAnalytics.LogEvent("Android_Present", "Review", string.Format("Level{0}", Params.LevelNo), 0);

                break;

            case Params.PresentType.Twitter:

                // Twitter gives exactly one ticket instead of coins, so the coin icon is hidden.
                transform.FindChild("Line/Coin").gameObject.SetActive(false);

                transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = Localize.DialogPresentGetTextTicket[Localize.Language];

                Params.AddTicketCount(1);

                Params.GoogleAnalytics.LogEvent("Android_Present", "Tweet", string.Format("Level{0}", Params.LevelNo), 0);

                break;

            case Params.PresentType.Ad:

                transform.FindChild("Line/Ticket").gameObject.SetActive(false);

                // Ad gives the level coin value times PresentAdMultiply, divided by a per-language
                // value taken from Localize. For example, 100 × 4 / 2 shows and adds 200. As with
                // Review, the displayed amount and the credited amount are computed separately and
                // must stay identical.
                transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = string.Format(Localize.DialogPresentGetTextCoin[Localize.Language], Params.LevelCoin[Params.LevelNo] * Params.PresentAdMultiply / Localize.MelvitiaDatAdBonus[Localize.Language]);

                Params.AddCoinCount(Params.LevelCoin[Params.LevelNo] * Params.PresentAdMultiply / Localize.MelvitiaDatAdBonus[Localize.Language]);

                Params.GoogleAnalytics.LogEvent("Android_Present", "Ad", string.Format("Level{0}", Params.LevelNo), 0);

                break;
        }

        SoundController.SeFlashPlay();
    }

    //--------------------------------------------------------------------------    

    public void OnClickOk()
    {
        // Shrinks Line to zero in 0.4 s with easeInBack. Its oncomplete names iTweenCallback on
        // this object, which ends the dialog.
        iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0.0f, "y", 0.0f, "z", 0.0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));

        // Alpha is set to 0.375 first so the first frame matches the tween's from value. SetAlpha
        // then receives values down to 0 over the same 0.4 s as the shrink.
        RawImage.color = new Color(RawImage.color.r, RawImage.color.g, RawImage.color.b, 0.375f);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0.0f, "time", 0.4f, "onupdate", "SetAlpha"));

        SoundController.SeYesPlay();
    }

    //--------------------------------------------------------------------------    

    private void SetAlpha(float value)
    {
        // Keeps the current RGB and replaces only alpha, because Color is a struct and must be
        // rebuilt whole.
        RawImage.color = new Color(RawImage.color.r, RawImage.color.g, RawImage.color.b, value);
    }

    //--------------------------------------------------------------------------    

    private void iTweenCallback()
    {
        Params.isRoomDialog = false;

        // A new present button is created only when none is on the Canvas, the camera UI is not
        // open, and Params still reports a present type other than Non. The names end in "(Clone)"
        // because those objects come from Instantiate.
        if (GameObjectCanvas.transform.FindChild("UiRoomButtonPresent(Clone)") == null && GameObjectCanvas.transform.FindChild("UiRoomCamera(Clone)") == null && Params.CheckPresentType() != Params.PresentType.Non)
        {
            GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/UiRoomButtonPresent"));
            GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
        }

        Destroy(gameObject);
    }

    //--------------------------------------------------------------------------    
}
