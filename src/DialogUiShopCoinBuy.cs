/*
 * Asks the player to confirm buying a coin pack and, on Yes, opens the purchase-finished dialog on
 * the main Canvas without any billing call. Start writes the question with the pack name for
 * Params.ShopCoinNo. No plays the shrink-and-fade close.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogUiShopCoinBuy : MonoBehaviour
{
		GameObject GameObjectCanvas;
		GameObject GameObjectPrefab;
		Image Image;
		SoundController SoundController;
		
		void Start ()
		{
				GameObjectCanvas = GameObject.Find ("Canvas");
				Image = GetComponent<Image> ();
				SoundController = GameObject.Find ("SoundController").GetComponent<SoundController> ();
				
				// For the Cn and Tw languages all four labels switch to Localize.FontArial before
				// their texts are set.
				if (Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw) {
						transform.FindChild ("Line/Text").gameObject.GetComponent<Text> ().font = Localize.FontArial;
						transform.FindChild ("Line/Icon/Text").gameObject.GetComponent<Text> ().font = Localize.FontArial;
						transform.FindChild ("Line/ButtonYes/Text").gameObject.GetComponent<Text> ().font = Localize.FontArial;
						transform.FindChild ("Line/ButtonNo/Text").gameObject.GetComponent<Text> ().font = Localize.FontArial;
				}
				// The question is DialogUiShopBuyCheckText with the localized name of the selected
				// pack inserted.
				transform.FindChild ("Line/Text").gameObject.GetComponent<Text> ().text = string.Format (
			Localize.DialogUiShopBuyCheckText [Localize.Language], 
			Localize.CoinSetName [Localize.Language, Params.ShopCoinNo]);
				transform.FindChild ("Line/Icon/Text").gameObject.GetComponent<Text> ().text = Localize.DialogUiShopCoinBuyTitleText [Localize.Language];
				transform.FindChild ("Line/ButtonYes/Text").gameObject.GetComponent<Text> ().text = Localize.YesText [Localize.Language];
				transform.FindChild ("Line/ButtonNo/Text").gameObject.GetComponent<Text> ().text = Localize.NoText [Localize.Language];
		}
		
		/// <summary>
		/// The finish dialog is created before this one is destroyed. Unity carries out Destroy at
		/// the end of the frame, so the sound call after it still runs.
		/// </summary>
		public void OnClickYes ()
		{
				GameObjectPrefab = Instantiate (Resources.Load ("Prefabs/Ui/DialogUiShopCoinBuyFinish")) as GameObject;
				GameObjectPrefab.transform.SetParent (GameObjectCanvas.transform, false);

				Destroy (gameObject);
				
				SoundController.SeYesPlay ();
		}
		
		public void OnClickNo ()
		{		
				// This is the shared close: Line shrinks with easeInBack for 0.4 s and
				// iTweenCallback then destroys the object, while SetAlpha fades the backdrop from
				// 0.375 to 0.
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
		
				SoundController.SeNoPlay ();
		}

		void SetAlpha (float value)
		{
				Image.color = new Color (Image.color.r, Image.color.g, Image.color.b, value);
		}

		void iTweenCallback ()
		{
				Destroy (gameObject);
		}
}
