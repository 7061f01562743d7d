/*
 * Tells the player that their coins are below the selected item's price, and plays a warning sound
 * on open. It raises CanvasEffectShop to sortingOrder 1 while shown. OK plays the shared
 * shrink-and-fade close, after which iTweenCallback puts the order back to 0 and destroys the
 * dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogUiShopItemBuyError : MonoBehaviour
{
		Image Image;
		Canvas Canvas;

		SoundController SoundController;

		void Start ()
		{
				Canvas = GameObject.Find ("CanvasEffectShop").GetComponent<Canvas> ();
				Canvas.sortingOrder = 1;
				Image = GetComponent<Image> ();
				SoundController = GameObject.Find ("SoundController").GetComponent<SoundController> ();
				
				// Only the title label is localized here, and for the Cn and Tw languages it also
				// switches to Localize.FontArial.
				if (Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw) {
						transform.FindChild ("Line/Icon/Text").gameObject.GetComponent<Text> ().font = Localize.FontArial;
				}
				transform.FindChild ("Line/Icon/Text").gameObject.GetComponent<Text> ().text = Localize.DialogUiShopItemBuyTitleText [Localize.Language];

				SoundController.SeWarningPlay ();
		}
		
		public void OnClickOk ()
		{
				iTween.ScaleTo (transform.FindChild ("Line").gameObject, iTween.Hash (
			"x", 0.0f, 
			"y", 0.0f, 
			"z", 0.0f, 
			"time", 0.4f, 
			"easetype", "easeInBack", 
			"oncomplete", "iTweenCallback", 
			"oncompletetarget", gameObject));
				
				Image.color = new Color (Image.color.r, Image.color.g, Image.color.b, 0.375f);
		
				iTween.ValueTo (gameObject, iTween.Hash (
			"from", 0.375f, 
			"to", 0.0f, 
			"time", 0.4f, 
			"onupdate", "SetAlpha"));
		
				SoundController.SeYesPlay ();
		}
		
		void SetAlpha (float value)
		{
				Image.color = new Color (Image.color.r, Image.color.g, Image.color.b, value);
		}
		
		/// <summary>
		/// The sorting order is reset before Destroy, so the effect canvas is back at 0 once the
		/// dialog is gone.
		/// </summary>
		void iTweenCallback ()
		{
				Canvas.sortingOrder = 0;
				Destroy (gameObject);
		}
}
