using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Error notice that plays a warning sound on opening and closes with a single OK button.
/// </summary>
public class DialogOkawariError : MonoBehaviour
{
	private Image Image;
	private SoundController SoundController;

	private void Start()
	{
		Image = GetComponent<Image>();
		SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

		if (Localize.Language == 2 || Localize.Language == 3)
		{
			transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
			transform.FindChild("Line/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
		}
		transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().text = Localize.OkawariText[Localize.Language];
		transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = Localize.DialogOkawariErrorTxet[Localize.Language];

        // The warning plays when the dialog opens. Closing plays the Yes sound instead.
        SoundController.SeWarningPlay();
	}

	public void OnClickOk()
	{
		// 0.40000000596046448 is the float 0.4 widened to double, so this gives the same 0.4 s
		// close as the other dialogs.
		iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", (float)0, "y", (float)0, "z", (float)0, "time", 0.40000000596046448, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));
		Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, (float)0.375);
		iTween.ValueTo(gameObject, iTween.Hash("from", (float)0.375, "to", (float)0, "time", 0.40000000596046448, "onupdate", "SetAlpha"));
        SoundController.SeYesPlay();
	}

	private void SetAlpha(float value)
	{
		Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, value);
	}

	/// <summary>
	/// Clears isRoomDialog before destroying, which DialogLicense does not do.
	/// </summary>
	private void iTweenCallback()
	{
		Params.isRoomDialog = false;
		Destroy(gameObject);
	}
}
