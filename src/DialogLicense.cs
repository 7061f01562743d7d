/*
 * Shows a license text dialog and closes it on cancel. OnClickCancel shrinks the Line panel while
 * iTween fades the backdrop. When the scale tween completes, iTweenCallback destroys the dialog.
 * iTween finds both callbacks by name, so renaming SetAlpha or iTweenCallback silently stops them.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogLicense : MonoBehaviour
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
		}
		transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().text = Localize.LicenseText[Localize.Language];
	}

	public void OnClickCancel()
	{
		iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.4, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));
		// Alpha is fixed at 0.375 first so the backdrop starts from the same value the fade begins
		// at.
		Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0f, "time", 0.4, "onupdate", "SetAlpha"));
		SoundController.SeClickPlay();
	}

	private void SetAlpha(float value)
	{
		Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, value);
	}

	private void iTweenCallback()
	{
		Destroy(gameObject);
	}
}
