/*
 * Asks the player for a review and offers Review and Cancel buttons, both of which close the
 * dialog with the same shrink and fade. Start sets the localized title and message. OnClickReview
 * also saves a PlayerPrefs flag, opens the store page and logs an analytics event. Both paths end
 * in iTweenCallback, which clears Params.isRoomDialog and destroys the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogReview : MonoBehaviour
{
    //--------------------------------------------------------------------------
    
    private Image Image;

    private SoundController SoundController;
    
    //--------------------------------------------------------------------------

    private void Start()
    {
        Image = GetComponent<Image>();

        SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

        if (Localize.Language == (int)Localize.LanguageType.Cn ||
            Localize.Language == (int)Localize.LanguageType.Tw)
        {
            transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;

            transform.FindChild("Line/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
        }        

        transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().text = Localize.DialogReviewTitleText[Localize.Language];
        transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = Localize.DialogReviewMessageText[Localize.Language];
    }

    //--------------------------------------------------------------------------    

    public void OnClickReview()
    {
        // ReviewRequestFinish is written as 1 before the store page is opened, so the flag is set
        // whether or not the player returns.
        PlayerPrefs.SetInt("ReviewRequestFinish", 1);

        Application.OpenURL("market://details?id=net.melvitia.CatColle");

        Params.GoogleAnalytics.LogEvent("Android_Review", "Dialog", string.Format("Level{0}", Params.LevelNo), 0);

        // This is the same close as OnClickCancel: Line shrinks to zero in 0.4 s and its
        // completion calls iTweenCallback.
        iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0.0f, "y", 0.0f, "z", 0.0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));

        // Backdrop alpha starts at 0.375 so the SetAlpha fade to 0 begins without a jump.
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0.0f, "time", 0.4f, "onupdate", "SetAlpha"));

        SoundController.SeClickPlay();
    }

    //--------------------------------------------------------------------------    

    public void OnClickCancel()
    {
        // Cancel skips the flag and the store, so nothing is recorded and the request can appear
        // again wherever it is triggered.
        iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0.0f, "y", 0.0f, "z", 0.0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));

        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0.0f, "time", 0.4f, "onupdate", "SetAlpha"));

        SoundController.SeClickPlay();
    }

    //--------------------------------------------------------------------------    

    private void SetAlpha(float value)
    {
        // Rebuilds the colour with the same RGB, since only alpha changes.
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, value);
    }

    //--------------------------------------------------------------------------    

    private void iTweenCallback()
    {
        // Clears the shared Params.isRoomDialog flag, which every close path in these dialogs
        // resets before destroying itself.
        Params.isRoomDialog = false;

        Destroy(gameObject);
    }

    //--------------------------------------------------------------------------    
}
