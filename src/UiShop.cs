/*
 * Runs the shop menu: it localizes its labels, clears the shop badge and shows the item and room
 * sub-badges. Each button swaps this panel for a sub-page prefab and sets Params.isUiShop, so when
 * the menu comes back it skips the mask-out. Cancel hides the banner, plays the mask-in, clears
 * isUiShop and loads the Room scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UiShop : MonoBehaviour
{
	GameObject GameObjectCanvas;
	GameObject GameObjectPrefab;

	TransitionScaleMask TransitionScaleMask;
	SoundController SoundController;

	void Start()
	{
		GameObjectCanvas = GameObject.Find ("Canvas");
		TransitionScaleMask = GameObject.Find("CanvasEffectShop/UiTransition").GetComponent<TransitionScaleMask>();
		SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();
		SoundController.BgmShopPlay();

		// For Chinese and Taiwanese language settings, the five labels switch to
		// Localize.FontArial before their text is set.
		if (Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw) {
			transform.FindChild ("Icon/Text").gameObject.GetComponent<Text> ().font = Localize.FontArial;
			transform.FindChild ("Page/ButtonItem/Text").gameObject.GetComponent<Text> ().font = Localize.FontArial;
			transform.FindChild ("Page/ButtonRoom/Text").gameObject.GetComponent<Text> ().font = Localize.FontArial;
			transform.FindChild ("Page/ButtonCoin/Text").gameObject.GetComponent<Text> ().font = Localize.FontArial;
			transform.FindChild ("Page/ButtonTicket/Text").gameObject.GetComponent<Text> ().font = Localize.FontArial;
		}

		// Each label is read from its Localize table by the Localize.Language index.
		transform.FindChild ("Icon/Text").gameObject.GetComponent<Text> ().text = Localize.ShopText[Localize.Language];
		transform.FindChild ("Page/ButtonItem/Text").gameObject.GetComponent<Text> ().text = Localize.ItemText[Localize.Language];
		transform.FindChild ("Page/ButtonRoom/Text").gameObject.GetComponent<Text> ().text = Localize.RoomAddText[Localize.Language];
		transform.FindChild ("Page/ButtonCoin/Text").gameObject.GetComponent<Text> ().text = Localize.CoinText[Localize.Language];
		transform.FindChild ("Page/ButtonTicket/Text").gameObject.GetComponent<Text> ().text = Localize.TicketText[Localize.Language];

		Params.GoogleAnalytics.LogScreen("Android_Shop");

		Params.DisableNewIconShop();

		transform.FindChild("Page/ButtonItem/New").gameObject.SetActive(Params.NewIconShopItem);
		transform.FindChild("Page/ButtonRoom/New").gameObject.SetActive(Params.NewIconShopRoom);
		// A true isUiShop means the menu was reopened from a sub-page, so the opening transition
		// and banner show are skipped.
		if (!Params.isUiShop) {
			TransitionScaleMask.MaskOutStart(new TransitionScaleMask.onComplete(MaskOutCallback));
		}
	}

	public void OnClickItem()
	{
		// The sub-page is created before this panel is destroyed, and isUiShop marks the later
		// return to the menu.
		GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/UiShopItem"));
		GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
		Params.isUiShop = true;
		Destroy(gameObject);
		SoundController.SeClickPlay();
	}

	public void OnClickRoom()
	{
		GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/UiShopRoom"));
		GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
		Params.isUiShop = true;
		Destroy(gameObject);
		SoundController.SeClickPlay();
	}

	public void OnClickCoin()
	{
		GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/UiShopCoin"));
		GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
		Params.isUiShop = true;
		Destroy(gameObject);
		SoundController.SeClickPlay();
	}

	public void OnClickTicket()
	{
		GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/UiShopTicket"));
		GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
		Params.isUiShop = true;
		Destroy(gameObject);
		SoundController.SeClickPlay();
	}

	public void OnClickCancel()
	{
		// The banner is hidden before the mask closes; MaskInCallback does the scene change.
		Params.AdMobBannerView.Hide();
		TransitionScaleMask.MaskInStart(new TransitionScaleMask.onComplete(MaskInCallback));
		SoundController.SeClickPlay();
		SoundController.SeClosePlay();
	}

	public void MaskInCallback()
	{
		// Clearing the flag lets the next fresh shop visit play its mask-out transition.
		Params.isUiShop = false;
		SceneManager.LoadScene("Room");
	}

	public void MaskOutCallback()
	{
		Params.AdMobBannerView.Show();
	}
}
