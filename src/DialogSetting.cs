/*
 * Mirrors the stored BGM and sound-effect settings in two toggles and writes changes back through
 * Params. It also opens further dialogs, a store search, or the share sheet. Start caches the
 * Canvas, the toggles and SoundController, and localizes the labels; the handlers use these cached
 * references, so they depend on Start having run. FAQ and license dialogs are added as Canvas
 * children on top of this one, which stays open. OnClickCancel closes with the shared
 * shrink-and-fade and ends in iTweenCallback.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogSetting : MonoBehaviour
{
    //--------------------------------------------------------------------------
    
    private GameObject GameObjectPrefab;
    private GameObject GameObjectCanvas;

    private Image Image;

    private SoundController SoundController;

    private Toggle ToggleBgm;
    private Toggle ToggleSe;

    //--------------------------------------------------------------------------

    private void Start()
    {
        GameObjectCanvas = GameObject.Find("Canvas");

        Image = GetComponent<Image>();

        SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

        ToggleBgm = transform.FindChild("Line/ToggleBgm").GetComponent<Toggle>();

        // The toggles show the stored values from Params rather than the prefab defaults.
        ToggleBgm.isOn = Params.SettingBgm;

        ToggleSe = transform.FindChild("Line/ToggleSe").GetComponent<Toggle>();

        ToggleSe.isOn = Params.SettingSe;

        // For Cn and Tw, the title and both button labels switch to Localize.FontArial.
        if (Localize.Language == (int)Localize.LanguageType.Cn ||
            Localize.Language == (int)Localize.LanguageType.Tw)
        {
            transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;

            transform.FindChild("Line/ButtonOsusume/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Line/ButtonLicense/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
        }

        transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().text = Localize.SettingText[Localize.Language];

        transform.FindChild("Line/ButtonOsusume/Text").gameObject.GetComponent<Text>().text = Localize.OsusumeText[Localize.Language];
        transform.FindChild("Line/ButtonLicense/Text").gameObject.GetComponent<Text>().text = Localize.LicenseText[Localize.Language];
    }

    //--------------------------------------------------------------------------

    public void OnClickFaq()
    {
        // Each click adds another DialogFaq under the Canvas, and GameObjectPrefab holds only the
        // latest one. SetParent with false keeps the prefab's local layout instead of its world
        // position.
        GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/DialogFaq"));
        GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);

        SoundController.SeClickPlay();
    }

    //--------------------------------------------------------------------------    

    public void OnClickOsusume()
    {
        // Opens a store search by publisher, then logs the tap together with the current level.
        Application.OpenURL("market://search?q=pub:melvitia");

        Params.GoogleAnalytics.LogEvent("Android_melvitia", "AppStore", string.Format("Level{0}", Params.LevelNo), 0);

        SoundController.SeClickPlay();
    }

    //--------------------------------------------------------------------------    

    public void OnClickLicense()
    {
        GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/DialogLicense"));
        GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);

        SoundController.SeClickPlay();
    }

    //--------------------------------------------------------------------------    

    public void OnClickShare()
    {
        // The image is optional. When Social.png exists in persistentDataPath it is attached;
        // otherwise only the localized text and URL are shared.
        string ImagePath = Application.persistentDataPath + "/Social.png";

        if (System.IO.File.Exists(ImagePath))
        {
            SocialConnector.Share(Localize.SocialText[Localize.Language], Localize.SocialUrl[Localize.Language], ImagePath);
        }
        else
        {
            SocialConnector.Share(Localize.SocialText[Localize.Language], Localize.SocialUrl[Localize.Language]);
        }

        Params.GoogleAnalytics.LogEvent("Android_Share", "Config", string.Format("Level{0}", Params.LevelNo), 0);

        SoundController.SeClickPlay();
    }

    //--------------------------------------------------------------------------    

    public void OnToggleBgm()
    {
        // After saving, the value is read back from Params.SettingBgm, so music stops or starts to
        // match what was stored rather than the toggle itself.
        Params.SetSettingBgm(ToggleBgm.isOn);

        if (!Params.SettingBgm)
        {
            SoundController.BgmStop();
        }
        else
        {
            SoundController.BgmMainPlay();
        }
    }

    //--------------------------------------------------------------------------    

    public void OnToggleSe()
    {
        // A click sound is played both before and after the setting changes.
        SoundController.SeClickPlay();

        Params.SetSettingSe(ToggleSe.isOn);

        SoundController.SeClickPlay();
    }

    //--------------------------------------------------------------------------

    public void OnClickCancel()
    {
        // Shrinks Line to zero in 0.4 s; iTweenCallback runs when the shrink ends.
        iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0.0f, "y", 0.0f, "z", 0.0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));

        // Backdrop alpha is set to 0.375 so the SetAlpha fade to 0 starts from the tween's from
        // value.
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0.0f, "time", 0.4f, "onupdate", "SetAlpha"));

        SoundController.SeClickPlay();
    }

    //--------------------------------------------------------------------------    

    private void SetAlpha(float value)
    {
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, value);
    }

    //--------------------------------------------------------------------------    

    private void iTweenCallback()
    {
        // Only this dialog is destroyed. FAQ or license dialogs opened from it are separate Canvas
        // children and stay open.
        Params.isRoomDialog = false;

        Destroy(gameObject);
    }

    //--------------------------------------------------------------------------    
}
