/*
 * Shows a coin-pack offer in a modal dialog and runs its Google Play purchase through the prime31
 * billing plugin. Start fills the labels from Localize and Params and initialises billing.
 * OnClickBuy picks a product id from Params.ShopCoinNo and requests the purchase, and the handlers
 * that OnEnable subscribes to the plugin's static events pick up the result. On success the
 * product is consumed and, half a second later, this dialog is replaced by the purchase-finished
 * prefab. On failure the dialog plays the same shrink-and-fade close as Cancel, and the isPurchase
 * flag blocks new clicks while a request is pending.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Prime31;

public class DialogUiShopCoin : MonoBehaviour
{
		GameObject GameObjectCanvas;
		GameObject GameObjectPrefab;
		Image Image;
		SoundController SoundController;
		/// <summary>
		/// Set on the first Buy click. From then on this instance ignores both Buy and Cancel, so
		/// only the purchase result handlers close it.
		/// </summary>
		bool isPurchase;
		string PurchaseID;

		void Start ()
		{
				GameObjectCanvas = GameObject.Find ("Canvas");
				Image = GetComponent<Image> ();
				SoundController = GameObject.Find ("SoundController").GetComponent<SoundController> ();
				
				// For the Cn and Tw languages every label gets Localize.FontArial before its text
				// is written.
				if (Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw) {
						transform.FindChild ("Line/TextName").gameObject.GetComponent<Text> ().font = Localize.FontArial;
						transform.FindChild ("Line/TextDetail").gameObject.GetComponent<Text> ().font = Localize.FontArial;
						transform.FindChild ("Line/TextPrice").gameObject.GetComponent<Text> ().font = Localize.FontArial;
						transform.FindChild ("Line/ButtonBuy/Text").gameObject.GetComponent<Text> ().font = Localize.FontArial;
				}
				// The pack size is the level's base coin amount times the pack multiplier. For
				// example, LevelCoin[LevelNo] of 100 and CoinBuyMultiply[ShopCoinNo] of 5 put 500
				// into the CoinCountName format string.
				transform.FindChild ("Line/TextName").gameObject.GetComponent<Text> ().text = string.Format (
			Localize.CoinCountName [Localize.Language],
			Params.LevelCoin [Params.LevelNo] * Params.CoinBuyMultiply [Params.ShopCoinNo]);
				transform.FindChild ("Line/TextDetail").gameObject.GetComponent<Text> ().text = Localize.CoinSetName [Localize.Language, Params.ShopCoinNo];
				transform.FindChild ("Line/TextPrice").gameObject.GetComponent<Text> ().text = string.Empty;
				transform.FindChild ("Line/ButtonBuy/Text").gameObject.GetComponent<Text> ().text = Localize.BuyText [Localize.Language];
		
				isPurchase = false;
				
				
				// Billing is set up in Start, ahead of any purchase request that OnClickBuy can
				// make, and the plugin is told to verify purchase signatures itself.
				GoogleIAB.init ("YOUR_GOOGLE_PLAY_LICENSE_KEY");
				GoogleIAB.enableLogging (true);
				GoogleIAB.setAutoVerifySignatures (true);
		}

		public void OnClickBuy ()
		{
				if (isPurchase)
						return;
				isPurchase = true;

				// Each ShopCoinNo from 0 to 3 maps to its own store product id, kept in
				// PurchaseID. Any other value sends no request but still leaves isPurchase set and
				// plays the click.
				switch (Params.ShopCoinNo) {
				case 0:
						PurchaseID = "net.melvitia.catcolle.product1";
						GoogleIAB.purchaseProduct (PurchaseID);
						break;

				case 1:
						PurchaseID = "net.melvitia.catcolle.product2";
						GoogleIAB.purchaseProduct (PurchaseID);
						break;

				case 2:
						PurchaseID = "net.melvitia.catcolle.product3";
						GoogleIAB.purchaseProduct (PurchaseID);
						break;

				case 3:
						PurchaseID = "net.melvitia.catcolle.product4";
						GoogleIAB.purchaseProduct (PurchaseID);
						break;
				}
				SoundController.SeClickPlay ();
		}
		
		public void OnClickCancel ()
		{
				// Cancel is ignored while a purchase is pending, so the dialog and its event
				// subscriptions stay alive until a result arrives.
				if (isPurchase)
						return;
		
				// The Line panel shrinks to zero with easeInBack over 0.4 s, and iTween then calls
				// iTweenCallback on this object, which destroys the dialog.
				iTween.ScaleTo (transform.FindChild ("Line").gameObject, iTween.Hash (
			"x", 0.0f, 
			"y", 0.0f, 
			"z", 0.0f, 
			"time", 0.4f, 
			"easetype", "easeInBack", 
			"oncomplete", "iTweenCallback", 
			"oncompletetarget", gameObject));
				
				// The backdrop alpha is set to 0.375 first so it matches the start of the fade
				// below, which runs to fully transparent over the same 0.4 s.
				Image.color = new Color (Image.color.r, Image.color.g, Image.color.b, 0.375f);
		
				iTween.ValueTo (gameObject, iTween.Hash (
			"from", 0.375f, 
			"to", 0.0f, 
			"time", 0.4f, 
			"onupdate", "SetAlpha"));
		
				SoundController.SeClickPlay ();
		}

		/// <summary>
		/// iTween calls this by name as the fade's onupdate method, so renaming it stops the
		/// backdrop fade.
		/// </summary>
		void SetAlpha (float value)
		{
				Image.color = new Color (Image.color.r, Image.color.g, Image.color.b, value);
		}

		void iTweenCallback ()
		{
				Destroy (gameObject);
		}

		/// <summary>
		/// Started by name from purchaseSucceededEvent. It waits 0.5 s, opens the purchase-finished
		/// dialog on the main Canvas and then removes this one.
		/// </summary>
		IEnumerator IEnumeratorPurchaseFinish ()
		{
				yield return new WaitForSeconds (0.5f);
		
				GameObjectPrefab = Instantiate (Resources.Load ("Prefabs/Ui/DialogUiShopCoinBuyFinish")) as GameObject;
				GameObjectPrefab.transform.SetParent (GameObjectCanvas.transform, false);

				Destroy (gameObject);
		}
		
		/// <summary>
		/// Closes the dialog with the same scale and fade as OnClickCancel, but it plays no click
		/// sound and skips the isPurchase check, because the flag is still set when a failure
		/// arrives.
		/// </summary>
		void PurchaseError ()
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
		}
		
		/// <summary>
		/// The plugin's events are static, so every handler added here is removed in OnDisable.
		/// Destroy runs OnDisable, which keeps a closed dialog from receiving later billing events.
		/// </summary>
		void OnEnable ()
		{
				GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
				GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
				GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
				GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
				GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
				GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
				GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
				GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
				GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		}
		
		void OnDisable ()
		{
				GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
				GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
				GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
				GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
				GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
				GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
				GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
				GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
				GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
		}
		
		/// <summary>
		/// Apart from purchase success and failure, these handlers only write to the log.
		/// </summary>
		void billingSupportedEvent ()
		{
				Debug.Log ("prime31 billingSupportedEvent");
		}
		
		void billingNotSupportedEvent (string error)
		{
				Debug.Log ("prime31 billingNotSupportedEvent: " + error);
		}

		void queryInventorySucceededEvent (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
		{
				Debug.Log (string.Format ("prime31 queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));

				Utils.logObject (purchases);
				Utils.logObject (skus);
		}		
		
		void queryInventoryFailedEvent (string error)
		{
				Debug.Log ("prime31 queryInventoryFailedEvent: " + error);
		}
		
		void purchaseCompleteAwaitingVerificationEvent (string purchaseData, string signature)
		{
				Debug.Log ("prime31 purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
		}
		
		/// <summary>
		/// Consuming the product lets the same coin pack be bought again. The finish dialog appears
		/// half a second later from the coroutine.
		/// </summary>
		void purchaseSucceededEvent (GooglePurchase purchase)
		{
				StartCoroutine ("IEnumeratorPurchaseFinish");
				GoogleIAB.consumeProduct (purchase.productId);
		}

		/// <summary>
		/// A failed purchase closes the dialog, and this handler adds no coins.
		/// </summary>
		void purchaseFailedEvent (string error, int response)
		{
				PurchaseError ();
				Debug.Log ("prime31 purchaseFailedEvent: " + error + ", response: " + response);
		}
		
		void consumePurchaseSucceededEvent (GooglePurchase purchase)
		{
				Debug.Log ("prime31 consumePurchaseSucceededEvent: " + purchase);
		}
		
		void consumePurchaseFailedEvent (string error)
		{
				Debug.Log ("prime31 consumePurchaseFailedEvent: " + error);
		}
}
