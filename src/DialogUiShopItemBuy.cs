/*
 * Asks the player to confirm buying the selected shop item. While it is open, it raises the
 * CanvasEffectShop canvas to sortingOrder 1 and puts it back to 0 on either exit. Yes opens the
 * item purchase-finished dialog on Canvas2 and destroys this one at once. No plays the
 * scale-and-fade close and restores the order in iTweenCallback.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogUiShopItemBuy : MonoBehaviour
{
		GameObject GameObjectCanvas2;
		GameObject GameObjectPrefab;
		Image Image;
		Canvas Canvas;

		SoundController SoundController;

		void Start ()
		{
				GameObjectCanvas2 = GameObject.Find ("Canvas2");
				// The order is raised to 1 for as long as this dialog lives, and both close paths
				// reset it to 0.
				Canvas = GameObject.Find ("CanvasEffectShop").GetComponent<Canvas> ();
				Canvas.sortingOrder = 1;
				Image = GetComponent<Image> ();
				SoundController = GameObject.Find ("SoundController").GetComponent<SoundController> ();

				if (Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw) {
						transform.FindChild ("Line/Icon/Text").gameObject.GetComponent<Text> ().font = Localize.FontArial;
						transform.FindChild ("Line/Text").gameObject.GetComponent<Text> ().font = Localize.FontArial;
						transform.FindChild ("Line/ButtonYes/Text").gameObject.GetComponent<Text> ().font = Localize.FontArial;
						transform.FindChild ("Line/ButtonNo/Text").gameObject.GetComponent<Text> ().font = Localize.FontArial;
				}
				transform.FindChild ("Line/Icon/Text").gameObject.GetComponent<Text> ().text = Localize.DialogUiShopItemBuyTitleText [Localize.Language];
				// The question is DialogUiShopBuyCheckText with the item's localized name
				// inserted, the same check text the coin confirmation uses.
				transform.FindChild ("Line/Text").gameObject.GetComponent<Text> ().text = string.Format (
			Localize.DialogUiShopBuyCheckText [Localize.Language], 
			Localize.ItemName [Localize.Language, Params.ShopItemNo]);
				transform.FindChild ("Line/ButtonYes/Text").gameObject.GetComponent<Text> ().text = Localize.YesText [Localize.Language];
				transform.FindChild ("Line/ButtonNo/Text").gameObject.GetComponent<Text> ().text = Localize.NoText [Localize.Language];
		}
		
		public void OnClickYes ()
		{
				GameObjectPrefab = Instantiate (Resources.Load ("Prefabs/Ui/DialogUiShopItemBuyFinish")) as GameObject;
				GameObjectPrefab.transform.SetParent (GameObjectCanvas2.transform, false);

				// Yes destroys the dialog directly without the animation, so the sorting order has
				// to be restored here as well as in iTweenCallback.
				Canvas.sortingOrder = 0;
				
				Destroy (gameObject);
				
				SoundController.SeYesPlay ();
		}
		
		public void OnClickNo ()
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
		
				SoundController.SeNoPlay ();
		}
		
		void SetAlpha (float value)
		{
				Image.color = new Color (Image.color.r, Image.color.g, Image.color.b, value);
		}
		
		/// <summary>
		/// Only the No animation reaches this method, and it puts the effect canvas back to order 0
		/// before removing the dialog.
		/// </summary>
		void iTweenCallback ()
		{
				Canvas.sortingOrder = 0;
				Destroy (gameObject);
		}
}
