/*
 * Asks a yes/no Okawari question and acts on the answer. Yes sets Params.isOkawari, hides the
 * AdMob banner and starts the scale-mask transition. Once the mask has closed, MaskInCallback runs
 * Params.CalcOkawari and reloads the Room scene. No shrinks and fades the dialog, then
 * iTweenCallback clears Params.isRoomDialog and destroys it. Both answers animate the Line panel
 * and the backdrop in the same way over 0.4 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DialogOkawari : MonoBehaviour
{
	private TransitionScaleMask TransitionScaleMask;
	private Image Image;
	private SoundController SoundController;

	private void Start()
	{
		TransitionScaleMask = GameObject.Find("CanvasEffectRoom/UiTransition").GetComponent<TransitionScaleMask>();
		Image = GetComponent<Image>();
		SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

		if (Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
		{
			transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
			transform.FindChild("Line/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
			transform.FindChild("Line/ButtonYes/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
			transform.FindChild("Line/ButtonNo/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
		}
		transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().text = Localize.OkawariText[Localize.Language];
		transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = Localize.DialogOkawariText[Localize.Language];
		transform.FindChild("Line/ButtonYes/Text").gameObject.GetComponent<Text>().text = Localize.YesText[Localize.Language];
		transform.FindChild("Line/ButtonNo/Text").gameObject.GetComponent<Text>().text = Localize.NoText[Localize.Language];
	}

	public void OnClickYes()
	{
		Params.isOkawari = true;
		// There is no oncomplete here, so the dialog is never destroyed by this tween. It goes
		// away with the scene that MaskInCallback replaces.
		iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.4, "easetype", "easeInBack"));
		Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0f, "time", 0.4, "onupdate", "SetAlpha"));
		Params.AdMobBannerView.Hide();
		TransitionScaleMask.MaskInStart(new TransitionScaleMask.onComplete(MaskInCallback));
		SoundController.SeClickPlay();
		SoundController.SeClosePlay();
	}

	public void OnClickNo()
	{
		// oncompletetarget points the callback at this object; without it iTween would look for
		// iTweenCallback on the Line child being scaled.
		iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.4, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));
		Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0f, "time", 0.4, "onupdate", "SetAlpha"));
		SoundController.SeNoPlay();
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

	public void MaskInCallback()
	{
        // CalcOkawari runs while this scene is still loaded, before Room is loaded, so the Room
        // scene starts after Params has been updated.
        Params.CalcOkawari();
		SceneManager.LoadScene("Room");
	}
}
