/*
 * Shows a localized shop dialog titled with the ticket-buy title and the no-coin message, and
 * plays a warning sound when it starts. Pressing OK shrinks the Line child to zero while fading
 * the backdrop Image from 0.375 alpha to 0. The dialog is destroyed once the 0.4 s shrink tween
 * completes.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogUiShopTicketBuyError : MonoBehaviour
{
    Image Image;

    SoundController SoundController;

    void Start()
    {
        Image = GetComponent<Image>();

        SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

        // For Cn and Tw, both labels are switched to the Arial font before their text is set.
        if(Localize.Language == (int)Localize.LanguageType.Cn ||
            Localize.Language == (int)Localize.LanguageType.Tw)
        {
            transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Line/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
        }

        transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().text = Localize.DialogUiShopTicketBuyTitleText[Localize.Language];

        transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = Localize.DialogUiShopNoCoinText[Localize.Language];

        SoundController.SeWarningPlay();
    }

    public void OnClickOk()
    {
        iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0.0f, "y", 0.0f, "z", 0.0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));

        // Alpha is set to 0.375 first so the fade starts from the same value the ValueTo tween
        // begins at.
        Image.color = new Color( Image.color.r, Image.color.g, Image.color.b, 0.375f);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0.0f, "time", 0.4f, "onupdate", "SetAlpha"));

        SoundController.SeYesPlay();
    }

    /// <summary>
    /// iTween calls this on each update with the tweened alpha; only the alpha channel changes.
    /// </summary>
    void SetAlpha(float value)
    {
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, value);
    }

    /// <summary>
    /// Named as the scale tween's oncomplete, so it runs after the shrink finishes.
    /// </summary>
    void iTweenCallback()
    {
        Destroy(gameObject);
    }
}
