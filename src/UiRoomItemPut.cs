/*
 * Runs the item placement screen. Start builds the current room page with the room_g prefab and
 * the items from Params. Update then maps each touch to grid coordinates, clamps them so the item
 * stays inside the room, and flags placed items that overlap it. OnClickEnter validates the
 * placement, calls Params.CalkItemPut and masks into the Room scene; OnClickCancel leaves the same
 * way without committing. Params.ItemPutDialog, IsCalk and the Move room status each freeze
 * Update.
 */
using UnityEngine;
using UnityEngine.SceneManagement; 


public class UiRoomItemPut : MonoBehaviour
{
	private GameObject GameObjectRoom;
	private GameObject GameObjectRoomBase;
	// キャンバス
	private GameObject GameObjectCanvas;
	private GameObject GameObjectPrefab;

	private TransitionScaleMask TransitionScaleMask;
	
	private CameraController CameraController;

	private FadeInOut FadeInOut;

	private bool IsCalk;
	
	private Vector3 ViewPortPosisiton;
	
	//今回の計算結果値
	private int AreaXpos;
	private int AreaYpos;
	
	//前回の計算結果値
	private int AreaXposOld;
	private int AreaYposOld;
	
	private SoundController SoundController;

	void Start()
	{
		GameObjectRoom = GameObject.Find("Room");
		// キャンバス
		GameObjectCanvas = GameObject.Find("Canvas");
		
		TransitionScaleMask = GameObject.Find("CanvasEffectRoomItemPut/UiTransition").GetComponent<TransitionScaleMask>();
		
		CameraController = GameObject.Find("Main Camera Room Item Put").GetComponent<CameraController>();

		FadeInOut = GameObject.Find("CanvasEffectRoomItemPut/UiFade").GetComponent<FadeInOut>();

		SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();
		SoundController.BgmShopPlay ();
		
		//アイテム画面に戻るButton左
		if (Params.RoomPage != 0) {
			GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Ui/UiRoomItemPutButtonLeft")) as GameObject;
			GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
		}
		
		//アイテム画面に戻るButton右
		if (Params.RoomPage < Params.RoomPageMax) {
			GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Ui/UiRoomItemPutButtonRight")) as GameObject;
			GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
		}
		
		//背景
		GameObjectRoomBase = new GameObject();
		//親子づけ
		GameObjectRoomBase.transform.SetParent(GameObjectRoom.transform, false);
		GameObjectRoomBase.name = "RoomBase";
		
		//部屋
		GameObjectPrefab = Instantiate(Resources.Load(string.Format("Prefabs/Room/room_{0:D2}", Params.RoomTypeNo[Params.RoomPage]))) as GameObject;
		// 親子付け
		GameObjectPrefab.transform.SetParent(GameObjectRoomBase.transform, false);
		//置けるところ
		GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Room/room_g")) as GameObject;
		// 親子付け
		GameObjectPrefab.transform.SetParent(GameObjectRoomBase.transform, false);
		
		//初期位置
		Params.ItemPutX = 0;
		Params.ItemPutY = 0;
		
		Params.ShowRoomItem (GameObjectRoomBase);
		
		Params.ItemPutDialog = false;
		
		IsCalk = false;
		
		AreaXpos = 0;
		AreaYpos = 0;
		
		// -1 differs from the initial 0, so the first touch is always processed.
		AreaXposOld = -1;
		AreaYposOld = -1;

		// Coming from the title fades in; otherwise the mask transition opens. Only the mask path
		// shows the banner, via MaskOutCallback.
		if (Params.isTitle) {
			Params.isTitle = false;
			FadeInOut.FadeInStart (FadeInCallback);
		}
		else {
			TransitionScaleMask.MaskOutStart(MaskOutCallback);
		}
		
		//カメラ固定
		CameraController.SetRotationDistanceZoomMode(GameObject.Find("CameraBaseTager"), new Vector3(-24, 180, 0), 20.0f, 40, 0.0f);
	}

	//マスクアウト完了後に呼ばれる
	public void MaskOutCallback()
	{
		Params.AdMobBannerView.Show();
	}

	//フェードイン完了後に呼ばれる
	public void FadeInCallback()
	{
	}
	
	public void OnClickEnter()
	{
		// An overlap with any placed item on this page rejects the placement. If
		// CheckRoomGohanDouble holds, the item being put is Gohan and the overlapped one is an
		// Item, the gohan error is shown instead of the generic one.
		for (int Loop=0; Loop < 5; Loop++) {
			if (Params.RoomItemPut[Params.RoomPage, Loop] == true) {
				if (Params.CheckRoomItem2ItemSize(Loop) == true) {
					
					// Setting ItemPutDialog stops Update from moving the item while the dialog is
					// open.
					Params.ItemPutDialog = true;
					
					//1個目はgohan
					if (Params.CheckRoomGohanDouble() == true) {
						if (Params.ItemGohan[Params.ItemPutNo] == Params.ItemGohanType.Gohan) {
							if (Params.ItemGohan[Params.RoomItemNo[Params.RoomPage, Loop]] == Params.ItemGohanType.Item) {
								GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Ui/DialogGohanError")) as GameObject;
								GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
								return;
							}
						}
					}
					
					GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Ui/DialogItemSetError")) as GameObject;
					GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
					return ;
				}
			}
		}
		
		if (Params.CheckRoomGohanDouble() == true) {
			Params.ItemPutDialog = true;
			GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Ui/DialogGohanError")) as GameObject;
			GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
			return ;
		}

		//5個じゃせまいお
		int Count = 0;
		for (int Loop=0; Loop < 5; Loop++) {
			if (Params.RoomItemPut[Params.RoomPage, Loop] == true) {
				Count++;
			}
		}
		// Five placed items fill the page, so one more is refused.
		if (Count == 5) {
			Params.ItemPutDialog = true;
			GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Ui/DialogItem5Error")) as GameObject;
			GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
			return ;
		}
		
		// Locks Update for the rest of this screen's life; the Room scene loads when the mask
		// closes.
		IsCalk = true;
		
		//アイテム置き直し計算
		Params.CalkItemPut();

		Params.AdMobBannerView.Hide();

		TransitionScaleMask.MaskInStart (MaskInCallback);
		
		SoundController.SeYesPlay();
		SoundController.SeClosePlay();
	}
	
	public void OnClickCancel()
	{
		if (Params.Tutorial != Params.TutorialType.Finish) {
			return ;
		}

		Params.AdMobBannerView.Hide();

		TransitionScaleMask.MaskInStart(MaskInCallback);
		
		SoundController.SeNoPlay();
		SoundController.SeClosePlay();
	}

	//マスクイン完了後に呼ばれる
	public void MaskInCallback()
	{
		SceneManager.LoadScene("Room");
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Params.RoomStatus == Params.RoomStatusType.Move || Params.ItemPutDialog == true || IsCalk == true) {
			return ;
		}
		
		ViewPortPosisiton = ScreenTouchController.GetTouchPosition();
		// A zero vector is treated as no touch. It resets the previous values so the next touch is
		// processed even in the same cell.
		if (ViewPortPosisiton != Vector3.zero) {
			
			//(GetTouchPosition - 0.5) / 1.4 * (GetTouchPosition * 3.0 + 1) * 20
			AreaXpos = (int)((ViewPortPosisiton.x  / Screen.width - 0.5f) / 1.4f * (ViewPortPosisiton.y / Screen.height * 3.0f + 1.0f) * 20.0f);
			//{(GetTouchPosition - 0.5) * (GetTouchPosition * 1.2 + 1) * 30} + 5
			AreaYpos = (int)((ViewPortPosisiton.y  / Screen.height - 0.5f) * (ViewPortPosisiton.y / Screen.height * 1.2f + 1.0f) * 30.0f) + 5;
			
			//前回と計算結果が違ったら
			if (AreaXpos != AreaXposOld || AreaYpos != AreaYposOld) {
				//部屋内だったら
				if (AreaYpos > -8) {
					//左上
					if (AreaXpos < -10 + Params.ItemSize[Params.ItemPutNo, 0]/2) {
						AreaXpos = -10 + Params.ItemSize[Params.ItemPutNo, 0]/2;
					}
					
					//右下
					if (AreaXpos > 10 - Params.ItemSize[Params.ItemPutNo, 0]/2) {
						AreaXpos = 10 - Params.ItemSize[Params.ItemPutNo, 0]/2;
					}
					
					//下
					if (AreaYpos < -8 + Params.ItemSize[Params.ItemPutNo, 1]/2) {
						AreaYpos = -8 + Params.ItemSize[Params.ItemPutNo, 1]/2;
					}
					//上
					if (AreaYpos > 8 - Params.ItemSize[Params.ItemPutNo, 1]/2) {
						AreaYpos  = 8 - Params.ItemSize[Params.ItemPutNo, 1]/2;
					}
					
					Params.ItemPutX = AreaXpos;
					Params.ItemPutY = AreaYpos;
					
					// Grid units are half a world unit: ItemPutX 8 puts the item at local x 4.
					GameObjectRoom.transform.FindChild("RoomBase/Item").gameObject.transform.localPosition = new Vector3(Params.ItemPutX/2f, 0.0f, Params.ItemPutY/2f);
					
					//キャラが載ってない(重なっていない)アイテムは置ける
					for (int Loop=0; Loop < 5; Loop++) {
						if (Params.RoomItemPut[Params.RoomPage, Loop] == true) {
							if (Params.CheckRoomItem2ItemSize(Loop) == true) {
								Params.ItemPutRoomStay[Loop].SetActive(false);
								Params.ItemPutRoomCaution[Loop].SetActive(true);
							}
							else {
								Params.ItemPutRoomStay[Loop].SetActive(true);
								Params.ItemPutRoomCaution[Loop].SetActive(false);
							}
						}
					}
				}
			}
			
			// Holds the clamped values. A touch whose raw cell equals them skips the work above.
			AreaXposOld = AreaXpos;
			AreaYposOld = AreaYpos;
		}
		else {
			AreaXposOld = -1;
			AreaYposOld = -1;
		}
	}
}
