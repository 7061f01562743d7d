/*
 * Shows a localized ticket message with a warning sound and closes on OK. OnClickOk shrinks the
 * Line panel while SetAlpha fades the backdrop. When the shrink completes, iTweenCallback clears
 * Params.isRoomDialog and destroys the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogTicketError : MonoBehaviour
{
    //--------------------------------------------------------------------------

    private Image Image;

    private SoundController SoundController;

    //--------------------------------------------------------------------------

    private void Start()
    {
        Image = GetComponent<Image>();

        SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

        // Cn and Tw switch both text labels to Localize.FontArial.
        if (Localize.Language == (int)Localize.LanguageType.Cn ||
            Localize.Language == (int)Localize.LanguageType.Tw)
        {
            transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;

            transform.FindChild("Line/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
        }        

        // Uses the same title text as DialogTicket; only the message differs.
        transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().text = Localize.TicketText[Localize.Language];

        transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = Localize.DialogTicketErrorText[Localize.Language];

        // The warning sound plays once, when the dialog appears.
        SoundController.SeWarningPlay();
    }

    //--------------------------------------------------------------------------

    public void OnClickOk()
    {
        // A 0.4 s easeInBack shrink whose completion calls iTweenCallback on this object.
        iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0.0f, "y", 0.0f, "z", 0.0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));

        // Starting alpha at 0.375 matches the fade's from value, so SetAlpha begins without a
        // jump.
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0.0f, "time", 0.4f, "onupdate", "SetAlpha"));

        SoundController.SeYesPlay();
    }

    //--------------------------------------------------------------------------    

    private void SetAlpha(float value)
    {
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, value);
    }

    //--------------------------------------------------------------------------    

    private void iTweenCallback()
    {
        // Clears the shared dialog flag, then removes this dialog.
        Params.isRoomDialog = false;

        Destroy(gameObject);
    }

    //--------------------------------------------------------------------------
}
