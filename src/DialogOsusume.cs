/*
 * Shows a recommendation dialog with an optional banner image loaded from persistent storage.
 * Start localises the texts and sizes the image area to the screen's aspect ratio. If the PNG
 * exists, Start loads it into a texture that this dialog owns and frees in OnDestroy. Download
 * stores the URL in PlayerPrefs, opens it and logs an analytics event. Both buttons then close the
 * dialog with the same shrink-and-fade, which ends in iTweenCallback.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class DialogOsusume : MonoBehaviour
{
	private Image Image;
	private RectTransform RectTransform;
	private RawImage RawImage;
	private Texture2D Texture2D;
	private SoundController SoundController;

	private void Start()
	{
		Image = GetComponent<Image>();
		RectTransform = transform.FindChild("Line/RawImage").gameObject.GetComponent<RectTransform>();
		RawImage = transform.FindChild("Line/RawImage").gameObject.GetComponent<RawImage>();
		SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();
    
        if (Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
        {
            transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Line/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
        }
		transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().text = Localize.OsusumeGameText[Localize.Language];
		transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = Localize.MelvitiaAdMessage[Localize.Language];
        string path = Application.persistentDataPath + "/MelvitiaAd.png";
		// The height stays 180 and the width follows the screen's aspect; the float casts avoid
		// integer division. For a 1920x1080 screen, 1920/1080*180 = 320, so the area is 320x180.
		RectTransform.sizeDelta = new Vector2((float)Screen.width / (float)Screen.height * 180, 180);
		if (File.Exists(path))
		{
			// LoadImage resizes the 1x1 texture to the PNG's own dimensions. Point filtering keeps
			// pixel edges hard when the image is stretched.
			Texture2D texture = new Texture2D(1, 1);
			texture.LoadImage(File.ReadAllBytes(path));
			texture.filterMode = FilterMode.Point;
			RawImage.texture = Texture2D = texture;
		}
	}

	/// <summary>
	/// The texture loaded from the file goes with the dialog; the prefab's own one stays.
	/// </summary>
	private void OnDestroy()
	{
		Destroy(Texture2D);
	}

	public void OnClickDownload()
	{
		// The value stored under this key is the URL itself. It is written before OpenURL hands
		// control to another app.
		PlayerPrefs.SetString("MelvitiaAdRequestFinish", Localize.MelvitiaAdUrl);
		Application.OpenURL(Localize.MelvitiaAdUrl);
		Params.GoogleAnalytics.LogEvent("Android_melvitia", "Ad", string.Format("Level{0}", Params.LevelNo), 0);
		iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));
		Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0f, "time", 0.4f, "onupdate", "SetAlpha"));
		SoundController.SeClickPlay();
	}

	public void OnClickCancel()
	{
		iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));
		Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0f, "time", 0.4f, "onupdate", "SetAlpha"));
		SoundController.SeClickPlay();
	}

	private void SetAlpha(float value)
	{
		Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, value);
	}

	private void iTweenCallback()
	{
		Params.isRoomDialog = false;
		Destroy(gameObject);
	}
}
