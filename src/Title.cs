/*
 * Runs the title scene: it hides the banner ad, takes a one-time screenshot and waits for a tap. A
 * touch that ends plays a sound and starts a fade-out. The fade's callback waits 1.5 s and then
 * loads the Room scene.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Title : MonoBehaviour
{
    FadeInOut FadeInOut;

    SoundController SoundController;

    void Start ()
    {
        FadeInOut = GameObject.Find("CanvasLogo/UiFade").GetComponent<FadeInOut>();

        Params.AdMobBannerView.Hide();

        SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

        StartCoroutine("IEnumeratorScreenShot");
    }

    void Update()
    {
        // A tap counts when the touch ends, not when it begins.
        if (ScreenTouchController.GetTouch() == ScreenTouchController.TouchInfo.Ended)
        {
            SoundController.SeYesPlay();
            FadeInOut.FadeOutStart(FadeOutCallback);
        }
    }

    /// <summary>
    /// Passed to FadeOutStart; the scene change happens only after the fade-out reports back.
    /// </summary>
    public void FadeOutCallback()
    {
        StartCoroutine("IEnumeratorStart");
    }

    private IEnumerator IEnumeratorStart()
    {
        yield return new WaitForSeconds(1.5f);
        SceneManager.LoadScene("Room");
    }

    private IEnumerator IEnumeratorScreenShot()
    {
        string SocialFileNamePath = Application.persistentDataPath + "/Social.png";

        // Waiting for end of frame lets the capture include the fully rendered title screen.
        yield return new WaitForEndOfFrame();

        // The capture is skipped when Social.png already exists under persistentDataPath.
        if (!File.Exists(SocialFileNamePath))
        {
            Application.CaptureScreenshot("Social.png");
        }
    }
}
