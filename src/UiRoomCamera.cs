/*
 * Drives the close-up photo mode in the room. The camera pans to Params.ColliderGameObject, drags
 * rotate the camera around it, the slider sets zoom, taps on cats retarget it and taps on coins
 * collect them. IsCalk locks input while a pan, capture or exit runs; CallbackSetCameraCat and
 * ImageSaveReturn clear it, and Update and OnSliderChange respect it. A photo hides the controls,
 * captures the screen, copies the file to a per-cat path and a shared path, and opens a save
 * dialog. Cancel pans back to the base view, where CallbackSetCameraBase recreates UiRoomNormal
 * and destroys this UI.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using UnityEngine.UI;

public class UiRoomCamera : MonoBehaviour
{
	const float CatHeight = 1.0f;
	
	private GameObject GameObjectCanvas;
	private GameObject GameObjectPrefab;

	private GameObject GameObjectCoin;
	
	private GameObject GameObjectButtonCancel;
	private GameObject GameObjectButtonCamera;
	private GameObject GameObjectIconZoomIn;
	private GameObject GameObjectIconZoomOut;
	private GameObject GameObjectIconSwipe;
	private GameObject GameObjectSlider;
	
	private CameraController CameraController;
	private Camera Camera;
	private Slider Slider;
	
	private bool IsCalk;
	
	private Vector3 CameraRotation;
	private int CameraZoom;
	
	private Vector3 ViewPortPosisiton;
	private Vector3 ViewPortPosisitonOld;
	
	private SoundController SoundController;

	void Start()
	{
		GameObjectCanvas = GameObject.Find("Canvas");
		
		GameObjectCoin = GameObject.Find("CanvasEffectRoom/IconCoin");
		
		CameraController = GameObject.Find("Main Camera Room").GetComponent<CameraController>();
		
		GameObjectButtonCancel = transform.FindChild("ButtonCancel").gameObject;
		GameObjectButtonCamera = transform.FindChild("ButtonCamera").gameObject;
		GameObjectIconZoomIn = transform.FindChild("IconZoomIn").gameObject;
		GameObjectIconZoomOut = transform.FindChild("IconZoomOut").gameObject;
		GameObjectIconSwipe = transform.FindChild("IconSwipe").gameObject;
		GameObjectSlider = transform.FindChild("Slider").gameObject;
		
		Camera = GameObject.Find("Main Camera Room").GetComponent<Camera>();
		
		Slider = GameObjectSlider.GetComponent<Slider>();
		
		SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

		Params.AdMobBannerView.Hide();

		// Input stays locked until the opening pan finishes and CallbackSetCameraCat clears it.
		IsCalk = true;
		
		// Pitch -24 and yaw 180 are shared with later drags. CameraZoom 20 is the starting zoom
		// passed to the pan and rotate calls.
		CameraRotation = new Vector3(-24, 180, 0);
		CameraZoom = 20;
		
		CameraController.SetPanMode(Params.ColliderGameObject, CameraRotation, 20.0f, CameraZoom, 1.0f, 1.0f, CallbackSetCameraCat);
	}
	
	//カメラ固定時のコールバック
	public void CallbackSetCameraCat()
	{
		IsCalk = false;
		return;
	}
	
	public void OnClickCamera()
	{
		IsCalk = true;
		
		// The controls and the coin icon are hidden so they do not appear in the capture.
		CanvasShow(false);
		
		StartCoroutine("IEnumeratorScreenShot");
		
		SoundController.SeCameraPlay();
	}
	
	IEnumerator IEnumeratorScreenShot()
	{
		string ScreenShotFilePath = Application.persistentDataPath + "/ScreenShot.png";
		string SocialFileNamePath = Application.persistentDataPath + "/Social.png";
		// Application.CaptureScreenshot receives a bare file name, and the copy step looks for the
		// result under Application.persistentDataPath. Example: ColliderCatNo 7 gives
		// Cat_007_000.png.
		string CatFilePath = Application.persistentDataPath + "/" + string.Format("Cat_{0:D3}_{1:D3}.png", Params.ColliderCatNo, 0);
		
		//スクリーンショット
		Application.CaptureScreenshot("ScreenShot.png");
		
		yield return new WaitForEndOfFrame();
		
		//フラッシュ
		GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Ui/DialogCameraFlash")) as GameObject;
		GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
		
		// The wait gives the capture time to be written. If the file is still missing, copying is
		// skipped, but the New icon and the save dialog still follow.
		yield return new WaitForSeconds(1);
		
		if (File.Exists(ScreenShotFilePath) == true) {
			File.Copy(ScreenShotFilePath, CatFilePath, true);
			File.Copy(ScreenShotFilePath, SocialFileNamePath, true);
			File.Delete(ScreenShotFilePath);
		}
		
		//ライブラリのNewアイコン有効化
		Params.EnableNewIconLibrary(Params.ColliderCatNo);
		
		//スクリーンショットダイアログ表示
		GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Ui/DialogImageSave")) as GameObject;
		GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
	}
	
	public void OnSliderChange()
	{
		if (IsCalk == true) {
			return;
		}
		
		// The slider is inverted: value 30 gives CameraZoom 15 and value 10 gives 35. The cast
		// truncates any fraction.
		CameraZoom = (int)(15 + (30 - Slider.value));
		
		CameraController.SetRotationDistanceZoomMode(Params.ColliderGameObject, CameraRotation, 20.0f, CameraZoom, 1.0f);
	}
	
	void Update()
	{
		//ボタンダウン時は保留
		if (IsCalk == true) {
			ViewPortPosisiton = ScreenTouchController.GetTouchPosition();
			ViewPortPosisiton.x = ViewPortPosisiton.x / Screen.width;
			ViewPortPosisiton.y = ViewPortPosisiton.y / Screen.height;
			
			ViewPortPosisitonOld = ViewPortPosisiton;
			
			return;
		}
		
		//マウスクリック
		if (ScreenTouchController.GetTouch() == ScreenTouchController.TouchInfo.Began) {
			
			ViewPortPosisiton = ScreenTouchController.GetTouchPosition();
			ViewPortPosisiton.x = ViewPortPosisiton.x / Screen.width;
			ViewPortPosisiton.y = ViewPortPosisiton.y / Screen.height;
			
			ViewPortPosisitonOld = ViewPortPosisiton;
			
			string GameObjectName = null;
			string GameObjectParentName = null;
			string GameObjectGrandParentName = null;
			
			int RoomCatLv;
			int RoomCatNo;

			Ray ray = Camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, float.PositiveInfinity)) {
				
				// Tapping the object already in focus does nothing.
				if (Params.ColliderGameObject == hit.collider.gameObject) {
					return ;
				}
				
				GameObjectName = hit.collider.gameObject.name;
				
				GameObjectParentName = hit.collider.gameObject.transform.parent.gameObject.name;
				
				// Cat taps compute a flat cat index. The grandparent name holds a one-based level
				// in the three characters from index 16. ColliderCatNo is the sum of
				// ItemCatMapping over all lower levels plus the cat's number within its level.
				// Example: level 003 and parent cat02 give ItemCatMapping[0] + ItemCatMapping[1] +
				// 2.
				if (GameObjectName == "cat_normal") {
					// A parent named exactly cat has no number suffix and counts as number 0.
					if (GameObjectParentName == "cat") {
						GameObjectGrandParentName = hit.collider.gameObject.transform.parent.gameObject.transform.parent.gameObject.name;
						RoomCatLv = int.Parse(GameObjectGrandParentName.Substring(16, 3)) - 1;
						RoomCatNo = 0;
						
						Params.ColliderCatNo = 0;
						for (int Loop=0; Loop < RoomCatLv; Loop++) {
							Params.ColliderCatNo +=  Params.ItemCatMapping[Loop];
						}
						Params.ColliderCatNo += RoomCatNo;
						
						
						
						Params.ColliderGameObject = hit.collider.gameObject;
						
						// Input is locked until the pan to the newly tapped cat finishes.
						IsCalk = true;
						
						CameraController.SetPanMode(Params.ColliderGameObject, CameraRotation, 20.0f, CameraZoom, 1.0f, 1.0f, CallbackSetCameraCat);
						
						SoundController.SeClickPlay();
					}
					else if (GameObjectParentName.Substring(0, 3) == "cat") {
						GameObjectGrandParentName = hit.collider.gameObject.transform.parent.gameObject.transform.parent.gameObject.name;
						RoomCatLv = int.Parse(GameObjectGrandParentName.Substring(16, 3)) - 1;
						RoomCatNo = int.Parse(GameObjectParentName.Substring(3, 2));
						
						Params.ColliderCatNo = 0;
						for (int Loop=0; Loop < RoomCatLv; Loop++) {
							Params.ColliderCatNo +=  Params.ItemCatMapping[Loop];
						}
						Params.ColliderCatNo += RoomCatNo;
						
						Params.ColliderGameObject = hit.collider.gameObject;
							
						IsCalk = true;
						
						CameraController.SetPanMode(Params.ColliderGameObject, CameraRotation, 20.0f, CameraZoom, 1.0f, 1.0f, CallbackSetCameraCat);
						
						SoundController.SeClickPlay();
					}

					//ラピュタ
					else if (GameObjectParentName == "lv077") {
						RoomCatLv = 76;
						RoomCatNo = 0;
						
						Params.ColliderCatNo = 0;
						for (int Loop=0; Loop < RoomCatLv; Loop++) {
							Params.ColliderCatNo +=  Params.ItemCatMapping[Loop];
						}
						Params.ColliderCatNo += RoomCatNo;

						Params.ColliderGameObject = hit.collider.gameObject;

						IsCalk = true;
						
						CameraController.SetPanMode(Params.ColliderGameObject, CameraRotation, 20.0f, CameraZoom, 1.0f, 1.0f, CallbackSetCameraCat);
						
						SoundController.SeClickPlay();
					}
				}
				
				//コインの受け取り
				else if (GameObjectName == "coin") {
					GameObjectGrandParentName = hit.collider.gameObject.transform.parent.gameObject.transform.parent.gameObject.name;
					
					//アイテムNo、アイテムコインテーブル参照用
					if (GameObjectGrandParentName.StartsWith("room_cat_item_lv")) {
						Params.ColliderItemNo = int.Parse(GameObjectGrandParentName.Substring(16, 3)) - 1;
					}
					else if(GameObjectGrandParentName.StartsWith("room_item_lv")) {
						Params.ColliderItemNo = int.Parse(GameObjectGrandParentName.Substring(12, 3)) - 1;
					}

					hit.collider.gameObject.SetActive(false);
					
					//仮ゲッツ！
					Params.AddCoinCount(Params.ItemCoin[Params.ColliderItemNo]);
					
					//false作る
					for (int Loop=0; Loop < 5; Loop++) {
						if (Params.RoomItemPut[Params.RoomPage, Loop] == true && Params.RoomItemNo[Params.RoomPage, Loop] == Params.ColliderItemNo) {
							Params.FalseRoomItemCoin(Loop);
						}
					}
					
					//パーティクル生成
					GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Effect/CoinParticle")) as GameObject;
					GameObjectPrefab.transform.SetParent(hit.collider.gameObject.transform.parent.gameObject.transform, false);
					
					//パーティクル生成のため
					Params.CoinPosition = hit.collider.gameObject.transform.parent.gameObject.transform.position;
					//表示テキスト
					Params.CoinText = string.Format("{0}", Params.ItemCoin[Params.ColliderItemNo]);
					
					GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Effect/CoinText")) as GameObject;
					GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
					
					SoundController.SeCoinGetPlay();
				}
				
			}
		}
		//マウスドラッグ
		else if (ScreenTouchController.GetTouch() == ScreenTouchController.TouchInfo.Moved) {
			ViewPortPosisiton = ScreenTouchController.GetTouchPosition();
			ViewPortPosisiton.x = ViewPortPosisiton.x / Screen.width;
			ViewPortPosisiton.y = ViewPortPosisiton.y / Screen.height;
			
			
			//画面の中
			if (ViewPortPosisiton.x < 0.94f) {
				// A viewport drag of 0.1 to the left adds 20 degrees of yaw. A drag of 0.1
				// downward adds 10 degrees of pitch.
				CameraRotation.y += (ViewPortPosisitonOld.x - ViewPortPosisiton.x) * 200;
				CameraRotation.x += (ViewPortPosisitonOld.y - ViewPortPosisiton.y) * 100;
				
				//画面内に収める
				if (CameraRotation.x > -1) {
					CameraRotation.x = -1;
				}
				
				if (CameraRotation.x < -89) {
					CameraRotation.x = -89;
				}
				
				CameraController.SetRotationDistanceZoomMode(Params.ColliderGameObject, CameraRotation, 20.0f, CameraZoom, 1.0f);
			}
			
			ViewPortPosisitonOld = ViewPortPosisiton;
		}
	}
	
	public void OnClickCancel()
	{
		IsCalk = true;
		
		CanvasShow(false);
		
		// The coin icon is turned back on right after CanvasShow hides it, so only the camera
		// controls vanish during the pan back.
		GameObjectCoin.SetActive(true);

		// Returns to the base view with zoom 40, the same target, angle and distance that
		// UiRoomItemPut uses for its fixed camera.
		CameraController.SetPanMode(GameObject.Find("CameraBaseTager"), new Vector3(-24, 180, 0), 20.0f, 40, 0.0f, 1.0f, CallbackSetCameraBase);
		
		SoundController.SeClickPlay();
	}
	
	//カメラ移動完了後に呼ばれる
	public void CallbackSetCameraBase()
	{
		// Restores the room state: sets isUiNewCat, shows the banner hidden in Start, and
		// recreates UiRoomNormal before this UI destroys itself.
		Params.isUiNewCat = true;
		Params.AdMobBannerView.Show();

		GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Ui/UiRoomNormal")) as GameObject;
		GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
		
		Destroy(gameObject);
	}

	void OnApplicationPause(bool pauseStatus)
	{
	}
	
	private void CanvasShow(bool show)
	{
		GameObjectButtonCancel.SetActive(show);
		GameObjectButtonCamera.SetActive(show);
		GameObjectIconZoomIn.SetActive(show);
		GameObjectIconZoomOut.SetActive(show);
		GameObjectIconSwipe.SetActive(show);
		GameObjectSlider.SetActive(show);
		
		//コイン
		GameObjectCoin.SetActive(show);
	}
	
	/// <summary>
	/// Counterpart of OnClickCamera: clears the input lock and shows the controls hidden there.
	/// </summary>
	public void ImageSaveReturn()
	{
		IsCalk = false;
		
		CanvasShow(true);
	}
}
