/*
 * Confirms a finished coin purchase and credits the coins. Its Start removes the coin offer
 * dialog, writes the localized message, adds the pack's coins through Params and logs an analytics
 * event. OK then fades and destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogUiShopCoinBuyFinish : MonoBehaviour
{
		RawImage RawImage;
		SoundController SoundController;

		void Start ()
		{
				RawImage = transform.FindChild ("RawImage").GetComponent<RawImage> ();
				SoundController = GameObject.Find ("SoundController").GetComponent<SoundController> ();

				// Finds the offer dialog by its instance name. Coins are credited in Start, so
				// every instance of this prefab adds them once more.
				Destroy (GameObject.Find ("DialogUiShopCoin(Clone)"));

				if (Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw) {
						transform.FindChild ("Line/Text").gameObject.GetComponent<Text> ().font = Localize.FontArial;
						transform.FindChild ("Line/Icon/Text").gameObject.GetComponent<Text> ().font = Localize.FontArial;
				}
				transform.FindChild ("Line/Text").gameObject.GetComponent<Text> ().text = string.Format (
			Localize.DialogUiShopBuyFinishText [Localize.Language], 
			Localize.CoinSetName [Localize.Language, Params.ShopCoinNo]);
				transform.FindChild ("Line/Icon/Text").gameObject.GetComponent<Text> ().text = Localize.DialogUiShopCoinBuyTitleText [Localize.Language];
		
				// Credits LevelCoin[LevelNo] * CoinBuyMultiply[ShopCoinNo], the same amount the
				// offer dialog displayed.
				Params.AddCoinCount (Params.LevelCoin [Params.LevelNo] * Params.CoinBuyMultiply [Params.ShopCoinNo]);
	
				// The label encodes the level, so LevelNo 3 gives "Level3", and the event value is
				// the pack index.
				Params.GoogleAnalytics.LogEvent ("Android_Shop", "Coin", string.Format ("Level{0}", Params.LevelNo), Params.ShopCoinNo);

				SoundController.SeFlashPlay ();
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
				
				// Unlike the other dialogs, this one fades the RawImage child, starting from 0.812
				// down to 0.
				RawImage.color = new Color (RawImage.color.r, RawImage.color.g, RawImage.color.b, 0.812f);
		
				iTween.ValueTo (gameObject, iTween.Hash (
			"from", 0.812f, 
			"to", 0.0f, 
			"time", 0.4f, 
			"onupdate", "SetAlpha"));

				SoundController.SeYesPlay ();
		}

		void SetAlpha (float value)
		{
				RawImage.color = new Color (RawImage.color.r, RawImage.color.g, RawImage.color.b, value);
		}

		void iTweenCallback ()
		{
				Destroy (gameObject);
		}
}
