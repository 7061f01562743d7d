/*
 * Shows an Okawari error notice and plays the warning sound as it appears. OnClickOk shrinks the
 * Line panel and fades the backdrop over 0.4 seconds. When the scale tween completes,
 * iTweenCallback clears Params.isRoomDialog and destroys the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogOkawariError : MonoBehaviour
{
	private Image Image;
	private SoundController SoundController;

	private void Start()
	{
		Image = GetComponent<Image>();
		SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

		if (Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
		{
			transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
			transform.FindChild("Line/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
		}
		transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().text = Localize.OkawariText[Localize.Language];
		transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = Localize.DialogOkawariErrorTxet[Localize.Language];

        SoundController.SeWarningPlay();
	}

	public void OnClickOk()
	{
		iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));
		Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0f, "time", 0.4f, "onupdate", "SetAlpha"));
        SoundController.SeYesPlay();
	}

	private void SetAlpha(float value)
	{
		// Color is a struct, so the alpha is changed by building a new colour that keeps the old
		// RGB values.
		Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, value);
	}

	private void iTweenCallback()
	{
		Params.isRoomDialog = false;
		Destroy(gameObject);
	}
}
