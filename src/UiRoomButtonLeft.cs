/*
 * Drives the left-arrow button in the room view, which slides to the previous room page. A click
 * renames the current background, builds a new RoomBase parent to the left with that page's room,
 * flower and item/cat contents, and tweens both backgrounds rightward. When the tween ends,
 * iTweenCallback destroys the old background and returns the room to its stay state. If that page
 * holds a new cat, the normal room UI and arrow buttons give way to the new-cat UI.
 */
using UnityEngine;

public class UiRoomButtonLeft : MonoBehaviour
{
	GameObject GameObjectRoom;						// ゲームオブジェクト
	GameObject GameObjectRoomBase;					// ゲームオブジェクト
	GameObject GameObjectRoomPlus;					// ゲームオブジェクト
	GameObject GameObjectCanvas;					// Canvasのゲームオブジェクト
	GameObject GameObjectPrefab;					// プレハブのゲームオブジェクト
	GameObject GameObjectUiRoomNormal;				// ゲームオブジェクト
	GameObject GameObjectNewCat;					// ゲームオブジェクト
	UiRoomNormal UiRoomNormal;						// UiRoomNormalスクリプト
	SoundController SoundController;				// SoundControllerスクリプト

	void Start()
	{
		GameObjectRoom = GameObject.Find("Room");
		GameObjectCanvas = GameObject.Find("Canvas");
		GameObjectUiRoomNormal = GameObject.Find("UiRoomNormal");
		// The room UI may be a scene object or an instantiated prefab, so both names are tried.
		if(GameObjectUiRoomNormal == null){GameObjectUiRoomNormal = GameObject.Find("UiRoomNormal(Clone)");}
		UiRoomNormal = GameObjectUiRoomNormal.gameObject.GetComponent<UiRoomNormal>();
		SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();
	}
	
	public void OnClickLeft()
	{
		// Ignored while a mask transition runs or the room is already sliding.
		if(Params.isMaskNow || Params.RoomStatus == Params.RoomStatusType.Move){return;}

		// 現在の背景の名称を変更する
		GameObjectRoomBase = GameObject.Find("Room/RoomBase");
		// Renamed first so that only the new parent created below carries the RoomBase name.
		GameObjectRoomBase.name = "RoomBase2";

		// ページを戻す
		Params.SubRoomPage();
		RoomShow.show();

		// ページが2だった場合は、右ボタンを表示する
		if(Params.RoomPage == Params.RoomPageMax - 1)
		{
			GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Ui/UiRoomButtonRight")) as GameObject;
			GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
		}

		// 親になるオブジェクトを作成
		GameObjectRoomPlus = new GameObject();
		GameObjectRoomPlus.transform.SetParent(GameObjectRoom.transform, false);
		GameObjectRoomPlus.name = "RoomBase";
		// Starts at x -10.5 and is tweened to 0 while the old background is tweened to x 21, both
		// over 0.75 s with easeOutCubic; only the new parent's tween reports completion.
		GameObjectRoomPlus.transform.localPosition = new Vector3(-10.5f, 0, 0);
		// 背景のプレハブを生成する
		GameObjectPrefab = Instantiate(Resources.Load(string.Format("Prefabs/Room/room_{0:D2}", Params.RoomTypeNo[Params.RoomPage]))) as GameObject;
		GameObjectPrefab.transform.SetParent(GameObjectRoomPlus.transform, false);
		// 花のプレハブを生成する
		GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Room/room_s")) as GameObject;
		GameObjectPrefab.transform.SetParent(GameObjectRoomPlus.transform, false);
		// アクセサリ配置・猫のパス・猫、猫じゃらしの画像・その他アニメーション
		Params.ShowRoomItemCat(GameObjectRoomPlus);
		// 黄色のNewを表示する
		UiRoomNormal.NewIConCheck();

		// iTweenで右にスライドさせる
		iTween.MoveTo(GameObjectRoomPlus, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.75f, "easetype", "easeOutCubic"
	                               , "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));
		iTween.MoveTo(GameObjectRoomBase, iTween.Hash("x", 21f, "y", 0f, "z", 0f, "time", 0.75f, "easetype", "easeOutCubic"));

		SoundController.SeClickPlay();
	}
	
	public void iTweenCallback()
	{
		Destroy(GameObjectRoomBase);
		// The flower prefab is only needed during the slide, so it is hidden once the move ends.
		GameObjectRoomPlus.transform.FindChild("room_s(Clone)").gameObject.SetActive(false);
		// At page 0 there is no page further left, so the button removes itself.
		if(Params.RoomPage == 0){Destroy(gameObject);}
		Params.SetRoomStay();

		// 新しい猫が居る場合は、プレゼントボタンと戻るボタンを表示して、左ボタンを削除する
		GameObjectNewCat = Params.CheckRoomNewCat();
		if(GameObjectNewCat != null)
		{
			// 各画像を表示する
			GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Ui/UiRoomNewCat")) as GameObject;
			GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
			// 右ボタンが存在する場合は削除する
			if(GameObjectCanvas.transform.FindChild("UiRoomButtonRight(Clone)") != null){Destroy(GameObjectCanvas.transform.FindChild("UiRoomButtonRight(Clone)").gameObject);}
			// プレゼントボタンが存在する場合は削除する
			if(GameObjectCanvas.transform.FindChild("UiRoomButtonPresent(Clone)") != null){Destroy(GameObjectCanvas.transform.FindChild("UiRoomButtonPresent(Clone)").gameObject);}
				
			// 不要なオブジェクトを削除する
			GameObjectUiRoomNormal = GameObject.Find("UiRoomNormal");
			if(GameObjectUiRoomNormal == null){GameObjectUiRoomNormal = GameObject.Find("UiRoomNormal(Clone)");}
			Destroy(GameObjectUiRoomNormal);
			Destroy(gameObject);
		}
	}
}
