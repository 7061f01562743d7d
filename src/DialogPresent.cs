/*
 * Offers one reward action chosen by Params.CheckPresentType: a store review, a tweet or a
 * rewarded video ad, with the other buttons hidden. Each action locks the dialog through
 * IsTwitter. On success the dialog shrinks toward iTweenCallbackPresentGet and DialogPresentGet is
 * opened with Params.PresentConfirmType set. A failure or cancel closes through iTweenCallback
 * instead. Video results arrive either from Unity Ads in UnityAdsCallbak or from AppLovin as
 * messages to onAppLovinEventReceived. The review reward is granted from Update, through a
 * coroutine, five seconds after the store is opened.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityTweetSharer;

public class DialogPresent : MonoBehaviour
{
	/// <summary>
	/// This is the parent canvas for the DialogPresentGet and present-button prefabs that this
	/// dialog creates.
	/// </summary>
	private GameObject GameObjectCanvas;
	private GameObject GameObjectPrefab;
	private Image Image;
	private SoundController SoundController;
	/// <summary>
	/// Set by the movie, tweet and review clicks, so only one action runs per dialog. After that,
	/// Cancel is ignored as well. A movie press that finds no ad ready clears it again.
	/// </summary>
	private bool IsTwitter;
	/// <summary>
	/// OnClickReview sets this flag and Update consumes it on the next frame, clearing it and
	/// starting the review coroutine.
	/// </summary>
	private bool isReviewPresent;

	private void Start()
	{
		GameObjectCanvas = GameObject.Find("Canvas");
		Image = GetComponent<Image>();
		SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();
		IsTwitter = false;
		isReviewPresent = false;
        if (Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
		{
            transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Line/TextReview").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Line/TextTwitter").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Line/TextMovie").gameObject.GetComponent<Text>().font = Localize.FontArial;
        }
		transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().text = Localize.PresentText[Localize.Language];
		// Only the controls for the chosen type are kept active. A type not listed here, such as
		// Non, leaves every control as the prefab has it.
		switch (Params.CheckPresentType())
		{
		case Params.PresentType.Review:
			transform.FindChild("Line/Ticket").gameObject.SetActive(false);
			transform.FindChild("Line/ButtonMovie").gameObject.SetActive(false);
			transform.FindChild("Line/TextMovie").gameObject.SetActive(false);
			transform.FindChild("Line/ButtonTwitter").gameObject.SetActive(false);
			transform.FindChild("Line/TextTwitter").gameObject.SetActive(false);
			// The shown reward is the current level's coin value times PresentReviewMultiply. With
			// a coin value of 100 and a multiplier of 3, the text reads 300.
			transform.FindChild("Line/TextReview").gameObject.GetComponent<Text>().text = string.Format(Localize.DialogPresentTextReview[Localize.Language], Params.LevelCoin[Params.LevelNo] * Params.PresentReviewMultiply);
			// The date is stamped when the dialog opens, not when a review is made.
			// ReviewRequestFinish is only written later, by the coroutine.
			PlayerPrefs.SetString("ReviewRequestDate", DateTime.Now.ToString("yyyyMMdd"));
			break;
		case Params.PresentType.Twitter:
			transform.FindChild("Line/Coin").gameObject.SetActive(false);
			transform.FindChild("Line/ButtonMovie").gameObject.SetActive(false);
			transform.FindChild("Line/TextMovie").gameObject.SetActive(false);
			transform.FindChild("Line/ButtonReview").gameObject.SetActive(false);
			transform.FindChild("Line/TextReview").gameObject.SetActive(false);
			transform.FindChild("Line/TextTwitter").gameObject.GetComponent<Text>().text = Localize.DialogPresentTextTwitter[Localize.Language];
			// TwitterHour is stamped on opening, to the hour. TwitterDate is only written by a
			// completed tweet in TwitterCallback.
			PlayerPrefs.SetString("TwitterHour", DateTime.Now.ToString("yyyyMMddHH"));
			break;
		case Params.PresentType.Ad:
			transform.FindChild("Line/Ticket").gameObject.SetActive(false);
			transform.FindChild("Line/ButtonTwitter").gameObject.SetActive(false);
			transform.FindChild("Line/TextTwitter").gameObject.SetActive(false);
			transform.FindChild("Line/ButtonReview").gameObject.SetActive(false);
			transform.FindChild("Line/TextReview").gameObject.SetActive(false);
			// The shown amount is LevelCoin times PresentAdMultiply, divided by the per-language
			// bonus divisor from Localize.
			transform.FindChild("Line/TextMovie").gameObject.GetComponent<Text>().text = string.Format(Localize.DialogPresentTextMovie[Localize.Language], Params.LevelCoin[Params.LevelNo] * Params.PresentAdMultiply / Localize.MelvitiaDatAdBonus[Localize.Language]);
            AppLovin.InitializeSdk();
            // AppLovin delivers its events by GameObject name. This string must match the name of
            // this instantiated prefab copy, or onAppLovinEventReceived never runs.
            AppLovin.SetUnityAdListener("DialogPresent(Clone)");
            // The rewarded ad starts loading as the dialog opens, so it has time to become ready
            // before OnClickMovie checks it.
            AppLovin.LoadRewardedInterstitial();
			break;
        }
    }

    private void Update()
    {
        if (this.isReviewPresent)
        {
            this.isReviewPresent = false;
            // StartCoroutine with a string looks the method up by name, so renaming
            // IEnumeratorReviewPresent breaks this silently.
            StartCoroutine("IEnumeratorReviewPresent");
        }
    }

    private IEnumerator IEnumeratorReviewPresent()
    {
        // The reward follows a fixed five-second wait after the store page opens; nothing checks
        // that a review was actually written.
        yield return new WaitForSeconds(5);

        PlayerPrefs.SetInt("ReviewRequestFinish", 1);
        iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallbackPresentGet", "oncompletetarget", gameObject));
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0f, "time", 0.4f, "onupdate", "SetAlpha"));
        // Each success path sets PresentConfirmType to its own type just before creating
        // DialogPresentGet.
        Params.PresentConfirmType = Params.PresentType.Review;
        GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/DialogPresentGet"));
        GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
    }

    public void OnClickMovie()
    {
        if (IsTwitter)
        {
            return;
        }
        // The lock is taken before any ad call, so repeat taps and Cancel are ignored while the ad
        // runs.
        IsTwitter = true;

        // RewardAdCompany can pin one network; any other value alternates between the two by
        // flipping RewardAdSelect on each press. If the last press left RewardAdSelect at
        // UnityAds, this press picks AppLovin.
        if (Localize.RewardAdCompany == Localize.RewardAdCompanyType.UnityAds)
        {
            Localize.RewardAdSelect = Localize.RewardAdCompanyType.UnityAds;
        }
        else if (Localize.RewardAdCompany == Localize.RewardAdCompanyType.AppLovin)
        {
            Localize.RewardAdSelect = Localize.RewardAdCompanyType.AppLovin;
        }
        else
        {
            if (Localize.RewardAdSelect == Localize.RewardAdCompanyType.UnityAds)
            {
                Localize.RewardAdSelect = Localize.RewardAdCompanyType.AppLovin;
            }
            else
            {
                Localize.RewardAdSelect = Localize.RewardAdCompanyType.UnityAds;
            }
        }
        if (Localize.RewardAdSelect == Localize.RewardAdCompanyType.UnityAds)
        {
            // If the chosen network is not ready, the other one is tried. If neither is ready,
            // nothing is shown and the dialog takes presses again.
            if (Advertisement.isInitialized && Advertisement.IsReady())
            {
                // Show with a null placement uses the default placement; the result comes back in
                // UnityAdsCallbak.
                var options = new ShowOptions();
                options.resultCallback = this.UnityAdsCallbak;
                Advertisement.Show(null, options);
            }
            else if (AppLovin.IsIncentInterstitialReady())
            {
                AppLovin.ShowRewardedInterstitial();
            }
            else
            {
                // Releasing the lock lets the player press again once an ad has loaded. The click
                // sound below still plays.
                IsTwitter = false;
            }
        }
        else if (Localize.RewardAdSelect == Localize.RewardAdCompanyType.AppLovin)
        {
            if (AppLovin.IsIncentInterstitialReady())
            {
                AppLovin.ShowRewardedInterstitial();
            }
            else if (Advertisement.isInitialized && Advertisement.IsReady())
            {
                var options = new ShowOptions();
                options.resultCallback = this.UnityAdsCallbak;
                Advertisement.Show(null, options);
            }
            else
            {
                IsTwitter = false;
            }
        }
        SoundController.SeClickPlay();
    }

    /// <summary>
    /// Only a finished ad grants the reward through iTweenCallbackPresentGet. A skipped or failed
    /// ad closes through iTweenCallback.
    /// </summary>
    private void UnityAdsCallbak(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            Params.GoogleAnalytics.LogEvent("Android_Ad", "UnityAds", string.Format("Level{0}", Params.LevelNo), 0);
            // AdHour records the hour of this view. AdHourCount grows by one for each finished ad
            // and is not reset here.
            PlayerPrefs.SetString("AdHour", DateTime.Now.ToString("yyyyMMddHH"));
            int adHourCount = PlayerPrefs.GetInt("AdHourCount", 0);
            adHourCount++;
            PlayerPrefs.SetInt("AdHourCount", adHourCount);
            iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallbackPresentGet", "oncompletetarget", gameObject));
            Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
            iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0f, "time", 0.4f, "onupdate", "SetAlpha"));
            Params.PresentConfirmType = Params.PresentType.Ad;
            GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/DialogPresentGet"));
            GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
        }
        else
        {
            iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));
            Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
            iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0f, "time", 0.4f, "onupdate", "SetAlpha"));
        }
    }

    /// <summary>
    /// Only HIDDENREWARDED acts: when the rewarded ad is hidden, it logs, counts the view and
    /// grants the reward just as a finished Unity ad does. The other event names are matched by
    /// substring and ignored.
    /// </summary>
    public void onAppLovinEventReceived(string ev)
    {
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
        }
        else if (ev.Contains("LOADEDREWARDED"))
        {
        }
        else if (ev.Contains("LOADREWARDEDFAILED"))
        {
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            Params.GoogleAnalytics.LogEvent("Android_Ad", "AppLovin", string.Format("Level{0}", Params.LevelNo), 0);
            PlayerPrefs.SetString("AdHour", DateTime.Now.ToString("yyyyMMddHH"));
            int adHourCount = PlayerPrefs.GetInt("AdHourCount", 0);
            adHourCount++;
            PlayerPrefs.SetInt("AdHourCount", adHourCount);
            iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallbackPresentGet", "oncompletetarget", gameObject));
            Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
            iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0f, "time", 0.4f, "onupdate", "SetAlpha"));
            Params.PresentConfirmType = Params.PresentType.Ad;
            GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/DialogPresentGet"));
            GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
        }
    }

    public void OnClickTwitter()
	{
		if (IsTwitter)
		{
			return;
		}
		IsTwitter = true;
        // The screenshot is attached only if Social.png exists in persistent data; otherwise the
        // tweet goes out with text and URL alone.
        string path = Application.persistentDataPath + "/Social.png";
        if (File.Exists(path))
        {
            TweetSharer.Instance.Tweet(Localize.SocialText[Localize.Language], new Action<TweetResult>(TwitterCallback), Localize.SocialUrl[Localize.Language], path);
		}
		else
        {
            TweetSharer.Instance.Tweet(Localize.SocialText[Localize.Language], new Action<TweetResult>(TwitterCallback), Localize.SocialUrl[Localize.Language], null);
        }
		// The tweet is logged at press time, before TwitterCallback reports whether it was sent.
		Params.GoogleAnalytics.LogEvent("Android_Tweet", "Present", string.Format("Level{0}", Params.LevelNo), 0);
		SoundController.SeClickPlay();
	}

	private void TwitterCallback(TweetResult result)
	{
		// Only TweetResult.Done grants the reward. Any other result closes through iTweenCallback,
		// which may re-create the room's present button.
		if (result == TweetResult.Done)
		{
			PlayerPrefs.SetString("TwitterDate", DateTime.Now.ToString("yyyyMMdd"));
			iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallbackPresentGet", "oncompletetarget", gameObject));
			Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
			iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0f, "time", 0.4f, "onupdate", "SetAlpha"));
			Params.PresentConfirmType = Params.PresentType.Twitter;
			GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/DialogPresentGet"));
			GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
		}
		else
		{
			iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));
			Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
			iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0f, "time", 0.4f, "onupdate", "SetAlpha"));
		}
	}

	public void OnClickReview()
	{
		if (IsTwitter)
		{
			return;
		}
		IsTwitter = true;
        // Opening the store gives no callback, so the flag below hands the reward over to Update
        // and the coroutine.
        Application.OpenURL("market://details?id=net.melvitia.CatColle");
        isReviewPresent = true;
		Params.GoogleAnalytics.LogEvent("Android_Review", "Present", string.Format("Level{0}", Params.LevelNo), 0);
		SoundController.SeClickPlay();
	}

	public void OnClickCancel()
	{
		// Once an action has started, the dialog closes only through that action's own callback.
		if (IsTwitter)
		{
			return;
		}
		iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));
		Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0f, "time", 0.4f, "onupdate", "SetAlpha"));
		SoundController.SeClickPlay();
	}

	private void SetAlpha(float value)
	{
		// SetAlpha is driven on every frame of the 0.375-to-0 ValueTo tween and keeps the image's
		// RGB unchanged.
		Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, value);
	}

	private void iTweenCallback()
	{
		// This runs on a close without a reward. If CheckPresentType still finds a present, a new
		// room present button is created on the canvas.
		Params.isRoomDialog = false;
		if (Params.CheckPresentType() != Params.PresentType.Non)
		{
			GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/UiRoomButtonPresent"));
			GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
		}
		Destroy(gameObject);
	}

	private void iTweenCallbackPresentGet()
	{
		// No present button is re-created here, because DialogPresentGet was already opened by the
		// success path that started this tween.
		Destroy(gameObject);
	}
}
