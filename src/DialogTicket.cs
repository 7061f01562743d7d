/*
 * Lets the player spend a ticket, then plays a 3-2-1 countdown and rebuilds the room UI. Start
 * caches the Line panel, countdown Image, spinning RawImage and effect Text, and hides the last
 * three. It also localizes the labels and moves an unfinished tutorial to its CatCome step.
 * OnClickYes removes one ticket and starts IEnumeratorCountDown, which hides Line, counts down,
 * and calls Params.CalcTicket. The coroutine then destroys the current room UI and RoomBase, sets
 * Params.isTicket, and creates a fresh UiRoomNormal. OnClickNo is refused during the tutorial;
 * otherwise it closes with the shared shrink-and-fade.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DialogTicket : MonoBehaviour
{
    //--------------------------------------------------------------------------

    private GameObject GameObjectCanvas;
    private GameObject GameObjectPrefab;
    /// <summary>
    /// Panel holding the question and the Yes/No buttons, hidden as soon as the countdown starts.
    /// </summary>
    private GameObject GameObjectLine;
    /// <summary>
    /// Countdown badge: its Image fill drains for each digit, and its child Text shows 3, 2 and 1.
    /// </summary>
    private GameObject GameObjectImage;
    /// <summary>
    /// Spinning effect shown after the countdown and faded by SetAlphaEffect.
    /// </summary>
    private GameObject GameObjectRawImage;
    private GameObject GameObjectText;
    /// <summary>
    /// The room UI that is destroyed and replaced once the ticket is used.
    /// </summary>
    private GameObject GameObjectUiRoomNormal;

    /// <summary>
    /// Dialog backdrop, faded by SetAlpha.
    /// </summary>
    private Image Image;

    private Image ImageImage;

    private Text ImageText;

    private RawImage RawImage;

    private Text TextText;
    private Outline TextOutline;

    private SoundController SoundController;

    //--------------------------------------------------------------------------

    private void Start()
    {
        GameObjectCanvas = GameObject.Find("Canvas");
        GameObjectLine = transform.FindChild("Line").gameObject;
        GameObjectImage = transform.FindChild("Image").gameObject;

        GameObjectImage.SetActive(false);

        GameObjectRawImage = transform.FindChild("RawImage").gameObject;

        GameObjectRawImage.SetActive(false);

        GameObjectText = transform.FindChild("Text").gameObject;

        GameObjectText.SetActive(false);

        Image = GetComponent<Image>();

        ImageImage = GameObjectImage.GetComponent<Image>();
        ImageText = GameObjectImage.transform.FindChild("Text").gameObject.GetComponent<Text>();

        RawImage = GameObjectRawImage.GetComponent<RawImage>();

        TextText = GameObjectText.GetComponent<Text>();
        TextOutline = GameObjectText.GetComponent<Outline>();

        SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

        // The room UI may be the scene's own object or one built from the prefab, which Unity
        // names with "(Clone)", so both names are tried.
        GameObjectUiRoomNormal = GameObject.Find("UiRoomNormal");

        if (GameObjectUiRoomNormal == null)
        {
            GameObjectUiRoomNormal = GameObject.Find("UiRoomNormal(Clone)");
        }

        if (Localize.Language == (int)Localize.LanguageType.Cn ||
            Localize.Language == (int)Localize.LanguageType.Tw)
        {
            transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;

            transform.FindChild("Line/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;

            transform.FindChild("Line/ButtonYes/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Line/ButtonNo/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
        }

        transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().text = Localize.TicketText[Localize.Language];
        transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = Localize.DialogTicketText[Localize.Language];

        transform.FindChild("Line/ButtonYes/Text").gameObject.GetComponent<Text>().text = Localize.YesText[Localize.Language];
        transform.FindChild("Line/ButtonNo/Text").gameObject.GetComponent<Text>().text = Localize.NoText[Localize.Language];

        // Opening this dialog during the tutorial advances it to CatCome and removes the tutorial
        // ticket pointer if one exists.
        if (Params.Tutorial != Params.TutorialType.Finish)
        {
            Params.SetTutorial(Params.TutorialType.CatCome);

            if (GameObjectCanvas.transform.FindChild("IconTutorialTicket(Clone)") != null)
            {
                Destroy(GameObjectCanvas.transform.FindChild("IconTutorialTicket(Clone)").gameObject);
            }
        }
    }

    //--------------------------------------------------------------------------

    private IEnumerator IEnumeratorCountDown()
    {
        // Hiding Line removes the Yes/No buttons, so the countdown cannot be declined once it is
        // running.
        GameObjectLine.SetActive(false);
        GameObjectImage.SetActive(true);

        // Each digit runs the same 1-second cycle. The fill resets to 1, the badge pops from scale
        // 0 to 1 in 0.4 s and the count sound plays. After 0.5 s the fill drains from 1 to 0 in
        // 0.4 s, and another 0.5 s passes, so three digits take 3 s.
        ImageText.text = string.Format("3");
        ImageImage.fillAmount = 1.0f;

        // The backdrop fades out only once, at the first digit.
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0.0f, "time", 0.4f, "onupdate", "SetAlpha"));

        GameObjectImage.transform.localScale = Vector3.zero;

        iTween.ScaleTo(GameObjectImage, iTween.Hash("x", 1.0f, "y", 1.0f, "z", 1.0f, "time", 0.4f, "easetype", "easeOutBack"));

        SoundController.SeCountPlay();

        yield return new WaitForSeconds(0.5f);

        iTween.ValueTo(gameObject, iTween.Hash("from", 1.0f, "to", 0.0f, "time", 0.4f, "onupdate", "SetFillAmount"));

        yield return new WaitForSeconds(0.5f);

        ImageText.text = string.Format("2");
        ImageImage.fillAmount = 1.0f;

        GameObjectImage.transform.localScale = Vector3.zero;

        iTween.ScaleTo(GameObjectImage, iTween.Hash("x", 1.0f, "y", 1.0f, "z", 1.0f, "time", 0.4f, "easetype", "easeOutBack"));

        SoundController.SeCountPlay();

        yield return new WaitForSeconds(0.5f);

        iTween.ValueTo(gameObject, iTween.Hash("from", 1.0f, "to", 0.0f, "time", 0.4f, "onupdate", "SetFillAmount"));

        yield return new WaitForSeconds(0.5f);

        ImageText.text = string.Format("1");
        ImageImage.fillAmount = 1.0f;

        GameObjectImage.transform.localScale = Vector3.zero;

        iTween.ScaleTo(GameObjectImage, iTween.Hash("x", 1.0f, "y", 1.0f, "z", 1.0f, "time", 0.4f, "easetype", "easeOutBack"));

        SoundController.SeCountPlay();

        yield return new WaitForSeconds(0.5f);

        iTween.ValueTo(gameObject, iTween.Hash("from", 1.0f, "to", 0.0f, "time", 0.4f, "onupdate", "SetFillAmount"));

        yield return new WaitForSeconds(0.5f);

        // After the countdown the badge is replaced by the spinning image and the effect text.
        GameObjectImage.SetActive(false);
        GameObjectRawImage.SetActive(true);
        GameObjectText.SetActive(true);

        // Spins at 720000 / 4000 = 180 degrees per second. The very large angle and time, combined
        // with a loop, keep it turning until the dialog is destroyed.
        iTween.RotateTo(GameObjectRawImage, iTween.Hash("z", -720000.0f, "time", 4000.0f, "islocal", true, "easetype", "linear", "loopType", "loop"));

        GameObjectText.transform.localScale = Vector3.zero;

        iTween.ScaleTo(GameObjectText, iTween.Hash("x", 1.0f, "y", 1.0f, "z", 1.0f, "time", 0.4f, "easetype", "easeOutBack"));

        SoundController.SeFlashPlay();

        yield return new WaitForSeconds(0.5f);

        // Alphas are forced to 1 just before the 1-second fade, so SetAlphaEffect starts from
        // fully visible.
        RawImage.color = new Color(RawImage.color.r, RawImage.color.g, RawImage.color.b, 1.0f);
        TextText.color = new Color(TextText.color.r, TextText.color.g, TextText.color.b, 1.0f);
        TextOutline.effectColor = new Color(TextOutline.effectColor.r, TextOutline.effectColor.g, TextOutline.effectColor.b, 1.0f);

        iTween.ValueTo(gameObject, iTween.Hash("from", 1.0f, "to", 0.0f, "time", 1.0f, "onupdate", "SetAlphaEffect", "easetype", "easeInQuad"));

        // The ticket result is applied through Params.CalcTicket before the old room UI is torn
        // down.
        Params.CalcTicket();

        // Removes the old room UI, its side and present buttons if present, and the room base, so
        // the new UiRoomNormal starts from an empty room.
        Destroy(GameObjectUiRoomNormal);

        if (GameObjectCanvas.transform.FindChild("UiRoomButtonLeft(Clone)") != null)
        {
            Destroy(GameObjectCanvas.transform.FindChild("UiRoomButtonLeft(Clone)").gameObject);
        }

        if (GameObjectCanvas.transform.FindChild("UiRoomButtonRight(Clone)") != null)
        {
            Destroy(GameObjectCanvas.transform.FindChild("UiRoomButtonRight(Clone)").gameObject);
        }

        if (GameObjectCanvas.transform.FindChild("UiRoomButtonPresent(Clone)") != null)
        {
            Destroy(GameObjectCanvas.transform.FindChild("UiRoomButtonPresent(Clone)").gameObject);
        }

        Destroy(GameObject.Find("Room/RoomBase"));

        // Destroy takes effect only at the end of the frame, so this wait keeps the old and new
        // UiRoomNormal from existing side by side.
        yield return new WaitForEndOfFrame();

        // isTicket is set before the new room UI is instantiated.
        Params.isTicket = true;

        GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/UiRoomNormal"));
        GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);

        // This 1-second wait matches the length of the effect fade, so the dialog is destroyed
        // after the effect has faded.
        yield return new WaitForSeconds(1.0f);

        Params.isRoomDialog = false;

        Destroy(gameObject);
    }

    //--------------------------------------------------------------------------

    private void SetFillAmount(float value)
    {
        // Driven by the drain tweens, from 1 down to 0.
        ImageImage.fillAmount = value;
    }

    //--------------------------------------------------------------------------

    private void SetAlphaEffect(float value)
    {
        // Fades the spinning image, the effect text and its outline together, keeping each one's
        // RGB.
        RawImage.color = new Color(RawImage.color.r, RawImage.color.g, RawImage.color.b, value);
        TextText.color = new Color(TextText.color.r, TextText.color.g, TextText.color.b, value);
        TextOutline.effectColor = new Color(TextOutline.effectColor.r, TextOutline.effectColor.g, TextOutline.effectColor.b, value);
    }

    //--------------------------------------------------------------------------   

    public void OnClickYes()
    {
        // One ticket is taken at the moment of confirmation, before the countdown starts.
        Params.SubTicketCount(1);

        // The coroutine is started by name, so this string must match the IEnumeratorCountDown
        // method name.
        StartCoroutine("IEnumeratorCountDown");
    }

    //--------------------------------------------------------------------------

    public void OnClickNo()
    {
        // During the tutorial the No button does nothing, so the player has to use the ticket.
        if (Params.Tutorial != Params.TutorialType.Finish)
        {
            return;
        }

        // Shrinks Line to zero in 0.4 s; its completion calls iTweenCallback, the path that closes
        // without using a ticket.
        iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0.0f, "y", 0.0f, "z", 0.0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));

        // Backdrop alpha starts at 0.375 to match the fade's from value.
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0.0f, "time", 0.4f, "onupdate", "SetAlpha"));

        SoundController.SeNoPlay();
    }

    //--------------------------------------------------------------------------

    private void SetAlpha(float value)
    {
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, value);
    }

    //--------------------------------------------------------------------------    

    private void iTweenCallback()
    {
        // Clears the shared dialog flag before this dialog is destroyed.
        Params.isRoomDialog = false;

        Destroy(gameObject);
    }

    //--------------------------------------------------------------------------
}
