/*
 * Runs the main room screen: it builds the current page's room, adds paging, present and badge
 * buttons, and routes taps on cats, food bowls and coins to dialogs or the camera UI. Start picks
 * one of four entry modes from Params flags and ends in a fade, a mask transition or nothing.
 * Params.isMaskNow, Params.isRoomDialog and GameObjectNewCat gate every click handler and the
 * Update raycast. Leaving for another scene hides the banner, plays the mask-in transition, and
 * loads the scene only in its completion callback. When a new cat is found, or the camera UI
 * opens, this panel swaps in another UI prefab and destroys itself.
 */
using System.Collections;
using UnityEngine;

public class UiRoomNormal : MonoBehaviour
{
	GameObject GameObjectRoom;
	GameObject GameObjectRoomBase;
	GameObject GameObjectCanvas;
	GameObject GameObjectPrefab;

	/// <summary>
	/// The "New" badge children of three buttons; NewIConCheck turns them on or off.
	/// </summary>
	GameObject GameObjectButtonLibraryNew;
	GameObject GameObjectButtonItemNew;
	GameObject GameObjectButtonShopNew;

	/// <summary>
	/// Set by Params.CheckRoomNewCat in Start. While it is non-null, Update ignores taps and
	/// MaskOutCallback shows no tutorial or auto dialogs.
	/// </summary>
	GameObject GameObjectNewCat;

	TransitionScaleMask TransitionScaleMask;
	CameraController CameraController;
	Camera Camera;
	FadeInOut FadeInOut;

	/// <summary>
	/// Timestamp text written on pause; stays null until the first pause, so a resume before any
	/// pause is ignored.
	/// </summary>
	string PauseTime;

	SoundController SoundController;

	void Start()
	{
		GameObjectRoom = GameObject.Find ("Room");
		GameObjectCanvas = GameObject.Find ("Canvas");

		GameObjectButtonLibraryNew = transform.FindChild ("ButtonLibrary/New").gameObject;
		GameObjectButtonItemNew = transform.FindChild ("ButtonItem/New").gameObject;
		GameObjectButtonShopNew = transform.FindChild ("ButtonShop/New").gameObject;

		TransitionScaleMask = GameObject.Find("CanvasEffectRoom/UiTransition").GetComponent<TransitionScaleMask>();
		CameraController = GameObject.Find("Main Camera Room").GetComponent<CameraController>();
		Camera = GameObject.Find("Main Camera Room").GetComponent<Camera>();
		FadeInOut = GameObject.Find("CanvasEffectRoom/UiFade").GetComponent<FadeInOut>();
		SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

		SoundController.BgmMainPlay();

		Params.GoogleAnalytics.LogScreen("Android_Room");

		// Example: RoomPage 0 with RoomPageMax 2 gives only the right button; on page 2 only the
		// left one appears.
		if (Params.RoomPage != 0) {
			GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/UiRoomButtonLeft"));
			GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
		}

		if (Params.RoomPage < Params.RoomPageMax) {
			GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/UiRoomButtonRight"));
			GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
		}

		if(Params.CheckPresentType() != Params.PresentType.Non)
		{
			GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/UiRoomButtonPresent"));
			GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
		}

		// The room is skipped when coming back from the new-cat UI. The {0:D2} format pads the
		// number, so RoomTypeNo 3 loads "Prefabs/Room/room_03".
		if (!Params.isUiNewCat) {
			GameObjectRoomBase = new GameObject ();
			GameObjectRoomBase.transform.SetParent (GameObjectRoom.transform, false);
			GameObjectRoomBase.name = "RoomBase";
			GameObjectPrefab = (GameObject)Instantiate (Resources.Load (string.Format ("Prefabs/Room/room_{0:D2}", Params.RoomTypeNo [Params.RoomPage])));
			GameObjectPrefab.transform.SetParent (GameObjectRoomBase.transform, false);
			Params.ShowRoomItemCat (GameObjectRoomBase);
		}

		// Runs after the buttons above exist, so the block below can remove them again by their
		// "(Clone)" names.
		GameObjectNewCat = Params.CheckRoomNewCat ();
		NewIConCheck ();

		CameraController.SetRotationDistanceZoomMode (GameObject.Find ("CameraBaseTager"), new Vector3 (-24.0f, 180.0f, 0.0f), 20.0f, 40, 0.0f);

		// A new cat strips the paging and present buttons, hides the five main buttons and starts
		// the coroutine by its string name, so renaming IEnumeratorNewCat breaks this call.
		if (GameObjectNewCat != null) {
			if (GameObjectCanvas.transform.FindChild ("UiRoomButtonLeft(Clone)") != null) {
				Destroy (GameObjectCanvas.transform.FindChild ("UiRoomButtonLeft(Clone)").gameObject);
			}
			if (GameObjectCanvas.transform.FindChild ("UiRoomButtonRight(Clone)") != null) {
				Destroy (GameObjectCanvas.transform.FindChild ("UiRoomButtonRight(Clone)").gameObject);
			}
			if (GameObjectCanvas.transform.FindChild ("UiRoomButtonPresent(Clone)") != null) {
				Destroy (GameObjectCanvas.transform.FindChild ("UiRoomButtonPresent(Clone)").gameObject);
			}
			transform.FindChild ("ButtonLibrary").gameObject.SetActive (false);
			transform.FindChild ("ButtonItem").gameObject.SetActive (false);
			transform.FindChild ("ButtonShop").gameObject.SetActive (false);
			transform.FindChild ("ButtonTicket").gameObject.SetActive (false);
			transform.FindChild ("ButtonSetting").gameObject.SetActive (false);
			StartCoroutine ("IEnumeratorNewCat");
		}

		// Only the final branch below sets isMaskNow again, so clicks are blocked only while the
		// mask-out transition runs.
		Params.isRoomDialog = false;
		Params.isMaskNow = false;

		// Only one branch runs, in the order ticket, new cat, title, default. Each flag is cleared
		// here so the next entry into this scene falls through to the mask-out.
		if (Params.isTicket) {
			Params.isTicket = false;
		} else if(Params.isUiNewCat) {
			Params.isUiNewCat = false;

			if (Params.Tutorial == Params.TutorialType.CatCome) {
				GameObjectPrefab = (GameObject)Instantiate (Resources.Load ("Prefabs/Ui/DialogTutorial"));
				GameObjectPrefab.transform.SetParent (GameObjectCanvas.transform, false);
			}
		} else if (Params.isTitle) {
			Params.isTitle = false;
			FadeInOut.FadeInStart (new FadeInOut.onComplete(FadeInCallback));
		} else {
			Params.isMaskNow = true;
			TransitionScaleMask.MaskOutStart (new TransitionScaleMask.onComplete (MaskOutCallback));
		}
	}

	/// <summary>
	/// Like the other click handlers, this is ignored during a mask transition and while the room
	/// is in Move status. Library, Shop and Setting also need the tutorial finished.
	/// </summary>
	public void OnClickLibrary()
	{
		if (Params.isMaskNow) {
			return;
		}

		if (Params.Tutorial != Params.TutorialType.Finish) {
			return;
		}

		if (Params.RoomStatus == Params.RoomStatusType.Move) {
			return;
		}

		// The banner is hidden first; the scene load waits for MaskInCallbackLibrary once the mask
		// has closed.
		Params.AdMobBannerView.Hide();
		TransitionScaleMask.MaskInStart (new TransitionScaleMask.onComplete(MaskInCallbackLibrary));
		SoundController.SeClickPlay();
		SoundController.SeClosePlay();
	}

	public void OnClickItem()
	{
		if (Params.isMaskNow) {
			return;
		}

		// Also allowed at the ItemButtonWait tutorial step, so the tutorial can send the player to
		// the Item screen.
		if (Params.Tutorial != Params.TutorialType.ItemButtonWait && Params.Tutorial != Params.TutorialType.Finish) {
			return;
		}

		if (Params.RoomStatus == Params.RoomStatusType.Move) {
			return;
		}

		Params.AdMobBannerView.Hide();
		TransitionScaleMask.MaskInStart (new TransitionScaleMask.onComplete(MaskInCallbackItem));
		SoundController.SeClickPlay();
		SoundController.SeClosePlay();
	}

	public void OnClickShop()
	{
		if (Params.isMaskNow) {
			return;
		}

		if (Params.Tutorial != Params.TutorialType.Finish) {
			return;
		}

		if (Params.RoomStatus == Params.RoomStatusType.Move) {
			return;
		}

		Params.AdMobBannerView.Hide();
		TransitionScaleMask.MaskInStart (new TransitionScaleMask.onComplete(MaskInCallbackShop));
		SoundController.SeClickPlay();
		SoundController.SeClosePlay();
	}

	public void OnClickTicket()
	{
		if (Params.isMaskNow) {
			return;
		}

		// Also allowed at the TicketButtonWait tutorial step.
		if (Params.Tutorial != Params.TutorialType.TicketButtonWait && Params.Tutorial != Params.TutorialType.Finish) {
			return;
		}

		if (Params.RoomStatus == Params.RoomStatusType.Move) {
			return;
		}

		// Setting isRoomDialog stops Update from raycasting taps while the dialog is open. With
		// zero tickets the error dialog is shown instead.
		Params.isRoomDialog = true;

		if (Params.TicketCount == 0) {
			GameObjectPrefab = (GameObject)Instantiate (Resources.Load ("Prefabs/Ui/DialogTicketError"));
			GameObjectPrefab.transform.SetParent (GameObjectCanvas.transform, false);
		} else {
			GameObjectPrefab = (GameObject)Instantiate (Resources.Load ("Prefabs/Ui/DialogTicket"));
			GameObjectPrefab.transform.SetParent (GameObjectCanvas.transform, false);
		}

		SoundController.SeClickPlay();
	}

	public void OnClickSetting()
	{
		if (Params.isMaskNow) {
			return;
		}

		if (Params.Tutorial != Params.TutorialType.Finish) {
			return;
		}

		if (Params.RoomStatus == Params.RoomStatusType.Move) {
			return;
		}

		Params.isRoomDialog = true;

		GameObjectPrefab = (GameObject)Instantiate (Resources.Load ("Prefabs/Ui/DialogSetting"));
		GameObjectPrefab.transform.SetParent (GameObjectCanvas.transform, false);

		SoundController.SeClickPlay();
	}

	/// <summary>
	/// Mask-in completion callbacks: each loads its scene only after the transition has covered the
	/// screen.
	/// </summary>
	public void MaskInCallbackLibrary()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene("Library");
	}

	public void MaskInCallbackItem()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene("Item");
	}

	public void MaskInCallbackShop()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene("Shop");
	}

	/// <summary>
	/// Clearing isMaskNow re-enables the buttons. With a new cat pending, no tutorial or auto
	/// dialog is shown.
	/// </summary>
	public void MaskOutCallback()
	{
		Params.AdMobBannerView.Show();

		Params.isMaskNow = false;

		if (GameObjectNewCat != null) {
			return;
		}

		switch (Params.Tutorial) {
		case Params.TutorialType.GohanPutMessage:
		case Params.TutorialType.CatWaitMessage:
		case Params.TutorialType.CatCome:
		case Params.TutorialType.FinishMessage:
			GameObjectPrefab = (GameObject)Instantiate (Resources.Load ("Prefabs/Ui/DialogTutorial"));
			GameObjectPrefab.transform.SetParent (GameObjectCanvas.transform, false);
			break;
		}

		// Review and the MelvitiaAd case set isRoomDialog to freeze room taps. The Ad case shows
		// the interstitial only if it has loaded, and otherwise does nothing.
		switch (Params.CheckAutoDialogType ()) {
		case Params.AutoDialogType.Non:
			break;
		case Params.AutoDialogType.Review:
			Params.isRoomDialog = true;
			GameObjectPrefab = (GameObject)Instantiate (Resources.Load ("Prefabs/Ui/DialogReview"));
			GameObjectPrefab.transform.SetParent (GameObjectCanvas.transform, false);
			break;
		case Params.AutoDialogType.MelvitiaAd:
			Params.isRoomDialog = true;
			GameObjectPrefab = (GameObject)Instantiate (Resources.Load ("Prefabs/Ui/DialogOsusume"));
			GameObjectPrefab.transform.SetParent (GameObjectCanvas.transform, false);
			break;
		case Params.AutoDialogType.Ad:
			if (Params.AdMobInterstitialAd.IsLoaded ()) {
				Params.AdMobInterstitialAd.Show ();
			}
			break;
		}
	}

	/// <summary>
	/// Used only for the title entry path; it opens the tutorial dialog at the Start step, then
	/// shows the banner.
	/// </summary>
	public void FadeInCallback()
	{
		if (Params.Tutorial == Params.TutorialType.Start) {
			GameObjectPrefab = (GameObject)Instantiate (Resources.Load ("Prefabs/Ui/DialogTutorial"));
			GameObjectPrefab.transform.SetParent (GameObjectCanvas.transform, false);
		}

		Params.AdMobBannerView.Show();
	}

	/// <summary>
	/// The pause time is kept as text and parsed on resume; a pause of more than 180 seconds
	/// reloads the Melvitia scene, unless the present or image-save dialog is open.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus) {
			PauseTime = System.DateTime.Now.ToString ("yyyy/MM/dd HH:mm:ss");
		} else if (PauseTime != null) {
			// The reload needs the elapsed time to exceed Params.PAUSE_WAIT_MIN seconds and
			// neither dialog clone to be under the canvas.
			if ((System.DateTime.Now - System.DateTime.Parse (PauseTime)).TotalSeconds > Params.PAUSE_WAIT_MIN && GameObjectCanvas.transform.FindChild ("DialogPresent(Clone)") == null && GameObjectCanvas.transform.FindChild ("DialogImageSave(Clone)") == null) {
				UnityEngine.SceneManagement.SceneManager.LoadScene ("Melvitia");
			}
		}
	}

	/// <summary>
	/// The Item badge flag is cleared for good when none of the 88 ItemNew and 12 GohanNew flags is
	/// set. The Library and Shop badges just mirror their stored flags.
	/// </summary>
	public void NewIConCheck()
	{
		bool isNewFlg = false;

		if(Params.NewIconItem)
		{
			for(int i=0; i<88; i++)
			{
				if(Params.ItemNew[i])
				{
					isNewFlg = true;
				}
			}
			for(int i=0; i<12; i++)
			{
				if(Params.GohanNew[i])
				{
					isNewFlg = true;
				}
			}
			if(!isNewFlg)
			{
				Params.DisableNewIconItem();
			}
		}

		GameObjectButtonLibraryNew.SetActive(Params.NewIconLibrary);
		GameObjectButtonItemNew.SetActive(Params.NewIconItem);
		GameObjectButtonShopNew.SetActive(Params.NewIconShop);
	}

	/// <summary>
	/// Waits one second, then puts the new-cat UI on the canvas and destroys this panel.
	/// </summary>
	IEnumerator IEnumeratorNewCat()
	{
		yield return new WaitForSeconds (1.0f);

		GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/UiRoomNewCat"));
		GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
		Destroy (gameObject);
	}

	void Update()
	{
		// Taps are raycast only when no dialog is open, no new cat is pending, the room is not
		// moving, the tutorial is finished and a touch has just begun.
		if (Params.isRoomDialog || GameObjectNewCat != null || Params.RoomStatus == Params.RoomStatusType.Move || Params.Tutorial != Params.TutorialType.Finish || ScreenTouchController.GetTouch() != ScreenTouchController.TouchInfo.Began ) {
			return;
		}

		Ray ray = Camera.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;

		if ( Physics.Raycast(ray, out hit, Mathf.Infinity) ) {
			string colName = hit.collider.gameObject.name;
			string colParentName = hit.collider.gameObject.transform.parent.gameObject.name;
			// The level is characters 16–18 of the collider's grandparent name minus one.
			// ColliderCatNo sums ItemCatMapping over all lower levels, then adds the cat's index.
			// Example: level text "003" gives 2, and with mapping 4 and 3 the number is 7 plus the
			// index.
			if (colName == "cat_normal") {
				if (colParentName == "cat") {
					string RoomCatLvName = hit.collider.gameObject.transform.parent.gameObject.transform.parent.gameObject.name;
					int RoomCatLv = int.Parse (RoomCatLvName.Substring (16, 3)) - 1;
					int RoomCatNo = 0;
					Params.ColliderCatNo = 0;
					for (int i = 0; i < RoomCatLv; i++) {
						Params.ColliderCatNo += Params.ItemCatMapping [i];
					}
					Params.ColliderCatNo += RoomCatNo;
					Params.ColliderGameObject = hit.collider.gameObject;
					GotoUiRoomCamera ();
				} else if (colParentName.Substring (0, 3) == "cat") {
					string RoomCatLvName = hit.collider.gameObject.transform.parent.gameObject.transform.parent.gameObject.name;
					int RoomCatLv = int.Parse (RoomCatLvName.Substring (16, 3)) - 1;
					int RoomCatNo = int.Parse (colParentName.Substring (3, 2));
					Params.ColliderCatNo = 0;
					for (int i = 0; i < RoomCatLv; i++) {
						Params.ColliderCatNo += Params.ItemCatMapping [i];
					}
					Params.ColliderCatNo += RoomCatNo;
					Params.ColliderGameObject = hit.collider.gameObject;
					GotoUiRoomCamera ();
				} else if (colParentName == "lv077") {
					int RoomCatLv = 76;
					int RoomCatNo = 0;
					Params.ColliderCatNo = 0;
					for (int i = 0; i < RoomCatLv; i++) {
						Params.ColliderCatNo += Params.ItemCatMapping [i];
					}
					Params.ColliderCatNo += RoomCatNo;
					Params.ColliderGameObject = hit.collider.gameObject;
					GotoUiRoomCamera ();
				}
			}
			if (colName == "ie") {
				// "room_cat_item_lv" is 16 characters, so "room_cat_item_lv012" gives item 11;
				// this kind of bowl always gets the error dialog.
				if (colParentName.StartsWith ("room_cat_item_lv")) {
					Params.ColliderItemNo = int.Parse (colParentName.Substring (16, 3)) - 1;
					Params.isRoomDialog = true;
					GameObjectPrefab = (GameObject)Instantiate (Resources.Load ("Prefabs/Ui/DialogOkawariError"));
					GameObjectPrefab.transform.SetParent (GameObjectCanvas.transform, false);
				} else if (colParentName.StartsWith ("room_item_lv")) {
					// "room_item_lv" is 12 characters, so the three digits after it, minus one,
					// give the item number.
					Params.ColliderItemNo = int.Parse (colParentName.Substring (12, 3)) - 1;
					Params.isRoomDialog = true;
					// Checks all five slots on the current page. A placed slot holding this item
					// opens the refill dialog only for a food item whose cat status is Bey.
					for (int i = 0; i < 5; i++) {
						if (Params.RoomItemPut [Params.RoomPage, i] && Params.RoomItemNo [Params.RoomPage, i] == Params.ColliderItemNo) {

							SoundController.SeClickPlay();

							if (Params.ItemGohan [Params.RoomItemNo [Params.RoomPage, i]] == Params.ItemGohanType.Gohan && Params.RoomCatStatus [Params.RoomPage, i] == Params.RoomCatStatusType.Bey) {
								GameObjectPrefab = (GameObject)Instantiate (Resources.Load ("Prefabs/Ui/DialogOkawari"));
								GameObjectPrefab.transform.SetParent (GameObjectCanvas.transform, false);
							} else {
								GameObjectPrefab = (GameObject)Instantiate (Resources.Load ("Prefabs/Ui/DialogOkawariError"));
								GameObjectPrefab.transform.SetParent (GameObjectCanvas.transform, false);
							}
						}
					}
				}
			}
			if (colName == "coin") {
				// The coin sits one level deeper, so the item number comes from its grandparent's
				// name, with the same prefixes as above.
				string colParentParentName = hit.collider.gameObject.transform.parent.gameObject.transform.parent.gameObject.name;

				if (colParentParentName.StartsWith ("room_cat_item_lv")) {
					Params.ColliderItemNo = int.Parse (colParentParentName.Substring (16, 3)) - 1;
				} else if (colParentParentName.StartsWith ("room_item_lv")) {
					Params.ColliderItemNo = int.Parse (colParentParentName.Substring (12, 3)) - 1;
				}

				// The coin is hidden before the reward is added, so it cannot be tapped again. The
				// reward is ItemCoin for the item, and every matching slot on the page has its
				// coin flag cleared.
				hit.collider.gameObject.SetActive (false);
				Params.AddCoinCount (Params.ItemCoin [Params.ColliderItemNo]);
				for (int i = 0; i < 5; i++) {
					if (Params.RoomItemPut [Params.RoomPage, i] && Params.RoomItemNo [Params.RoomPage, i] == Params.ColliderItemNo) {
						Params.FalseRoomItemCoin (i);
					}
				}

				// The particle is attached to the coin's parent. CoinPosition and CoinText are
				// stored in Params before the CoinText prefab is created on the canvas.
				GameObjectPrefab = (GameObject)Instantiate (Resources.Load ("Prefabs/Effect/CoinParticle"));
				GameObjectPrefab.transform.SetParent (hit.collider.gameObject.transform.parent.gameObject.transform, false);
				Params.CoinPosition = hit.collider.gameObject.transform.parent.gameObject.transform.position;
				Params.CoinText = string.Format ("{0}", Params.ItemCoin [Params.ColliderItemNo]);
				GameObjectPrefab = (GameObject)Instantiate (Resources.Load ("Prefabs/Effect/CoinText"));
				GameObjectPrefab.transform.SetParent (GameObjectCanvas.transform, false);
				SoundController.SeCoinGetPlay ();

			}
		}
	}

	/// <summary>
	/// Removes the paging and present buttons, opens the camera UI and destroys this panel. Destroy
	/// takes effect at the end of the frame, so the click sound after it still plays.
	/// </summary>
	void GotoUiRoomCamera()
	{
		if(GameObjectCanvas.transform.FindChild("UiRoomButtonLeft(Clone)") != null)
		{
			Destroy(GameObjectCanvas.transform.FindChild("UiRoomButtonLeft(Clone)").gameObject);
		}

		if(GameObjectCanvas.transform.FindChild("UiRoomButtonRight(Clone)") != null)
		{
			Destroy(GameObjectCanvas.transform.FindChild("UiRoomButtonRight(Clone)").gameObject);
		}

		if(GameObjectCanvas.transform.FindChild("UiRoomButtonPresent(Clone)") != null)
		{
			Destroy(GameObjectCanvas.transform.FindChild("UiRoomButtonPresent(Clone)").gameObject);
		}

		GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/UiRoomCamera"));
		GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);

		Destroy (gameObject);

		SoundController.SeClickPlay();
	}
}
