/*
 * Shows one shop item in detail and lets the player start buying it. Start loads the item's model
 * prefab, fills the name and price, and clears the item's New marker in the shop list. Depending
 * on Params.ShopItemStatus it then hides either the price and Buy button or the Soldout badge. Buy
 * opens either the confirmation dialog or the not-enough-coins dialog on Canvas2, on top of this
 * one.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogUiShopItem : MonoBehaviour
{
		GameObject GameObjectCanvas2;
		GameObject GameObjectPrefab;
		Image Image;

		SoundController SoundController;
		
		void Start ()
		{
				GameObjectCanvas2 = GameObject.Find ("Canvas2");
				Image = GetComponent<Image> ();
				SoundController = GameObject.Find ("SoundController").GetComponent<SoundController> ();
				
				// Item prefabs are numbered from 1 with three digits, so ShopItemNo 4 loads
				// Prefabs/Item/item_lv005.
				GameObjectPrefab = Instantiate (Resources.Load (string.Format ("Prefabs/Item/item_lv{0:D3}", Params.ShopItemNo + 1))) as GameObject;
				GameObjectPrefab.transform.SetParent (transform.FindChild ("Line/Item").gameObject.transform, false);
				
				if (Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw) {
						transform.FindChild ("Line/TextName").gameObject.GetComponent<Text> ().font = Localize.FontArial;
						transform.FindChild ("Line/ButtonBuy/Text").gameObject.GetComponent<Text> ().font = Localize.FontArial;
				}
				transform.FindChild ("Line/TextName").gameObject.GetComponent<Text> ().text = Localize.ItemName [Localize.Language, Params.ShopItemNo];
				transform.FindChild ("Line/ButtonBuy/Text").gameObject.GetComponent<Text> ().text = Localize.BuyText [Localize.Language];

				// The list holds eight buttons per page, so ShopItemNo 10 maps to Page01/Button3.
				// That badge is destroyed and the item is passed to Params.SetItemView. This check
				// runs before the Buy-status test below.
				if (Params.ShopItemStatus [Params.ShopItemNo] == Params.ShopItemStatusType.New) {
						Destroy (GameObject.Find ("UiShopItem(Clone)").transform.FindChild (
					string.Format ("Scroll View/Scroll Content/Page{0:D2}/Button{1}/New(Clone)", 
						Params.ShopItemNo / 8, Params.ShopItemNo % 8 + 1)).gameObject);
						Params.SetItemView (Params.ShopItemNo);
				}

				// A bought item shows Soldout with no coin icon, price or Buy button. Every other
				// status shows the price and hides Soldout.
				if (Params.ShopItemStatus [Params.ShopItemNo] == Params.ShopItemStatusType.Buy) {
						transform.FindChild ("Line/IconCoin").gameObject.SetActive (false);
						transform.FindChild ("Line/TextPrice").gameObject.GetComponent<Text> ().text = string.Empty;
						transform.FindChild ("Line/ButtonBuy").gameObject.SetActive (false);
				} else {
						transform.FindChild ("Line/TextPrice").gameObject.GetComponent<Text> ().text = string.Format ("{0}", Params.ItemPrice [Params.ShopItemNo]);
						transform.FindChild ("Line/Soldout").gameObject.SetActive (false);
				}
		}
		
		public void OnClickBuy ()
		{
				// Only a coin count strictly below the price shows the error, so a balance equal
				// to the price goes on to the confirmation dialog. This dialog stays open under
				// whichever one opens.
				if (Params.CoinCount < Params.ItemPrice [Params.ShopItemNo]) {
						GameObjectPrefab = Instantiate (Resources.Load ("Prefabs/Ui/DialogUiShopItemBuyError")) as GameObject;
				} else {
						GameObjectPrefab = Instantiate (Resources.Load ("Prefabs/Ui/DialogUiShopItemBuy")) as GameObject;
				}
				GameObjectPrefab.transform.SetParent (GameObjectCanvas2.transform, false);
				
				SoundController.SeClickPlay ();
		}
		
		public void OnClickCancel ()
		{
				// This is the shared close: Line shrinks over 0.4 s while the backdrop fades from
				// 0.375, and iTweenCallback then destroys the dialog.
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
		
				SoundController.SeClickPlay ();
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
