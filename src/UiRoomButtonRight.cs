/*
 * Moves the room view one page to the right. On click it renames the current RoomBase, advances
 * the page with Params.AddRoomPage, builds the next page's room under a new RoomBase off to the
 * side, and slides both containers with iTween. When the slide finishes, iTweenCallback destroys
 * the old container and hides the room_s overlay. If Params.CheckRoomNewCat returns an object, it
 * replaces the room UI with the new-cat UI. Params holds the shared page, mask and status state
 * that decides whether a click is accepted.
 */
using UnityEngine;

public class UiRoomButtonRight : MonoBehaviour
{
	// アタッチしてあるボタンのオブジェクト
	GameObject GameObjectRoom;
	GameObject GameObjectRoomBase;
	GameObject GameObjectRoomPlus;
	// キャンバス
	GameObject GameObjectCanvas;
	GameObject GameObjectPrefab;
	// Room と ボタン（右）の引き継ぎに使うオブジェクト
	GameObject GameObjectUiRoomNormal;
	GameObject GameObjectNewCat;
	UiRoomNormal UiRoomNormal;
	// SE
	SoundController SoundController;
	
	void Start()
	{
		// アタッチしてあるボタンのオブジェクト
		GameObjectRoom = GameObject.Find("Room");
		// キャンバス
		GameObjectCanvas = GameObject.Find("Canvas");
		// Room と ボタンの引き継ぎに使うオブジェクト
		GameObjectUiRoomNormal = GameObject.Find("UiRoomNormal");
		// UiRoomNormal may exist as a prefab instance, whose name carries the (Clone) suffix.
		if (GameObjectUiRoomNormal == null) {
			GameObjectUiRoomNormal = GameObject.Find("UiRoomNormal(Clone)");
		}
		UiRoomNormal = GameObjectUiRoomNormal.gameObject.GetComponent<UiRoomNormal>();
		SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();
	}
	
	public void OnClickRight()
	{
		//マスク動作中だったら動かない
		if (Params.isMaskNow == true) {
			return;
		}
		//移動中だったら動かない
		if (Params.RoomStatus == Params.RoomStatusType.Move) {
			return;
		}

		GameObjectRoomBase = GameObject.Find("Room/RoomBase");
		// Renaming frees the name RoomBase for the new container, so later Find("Room/RoomBase")
		// calls reach the page being shown.
		GameObjectRoomBase.name = "RoomBase2";
		
		//ページ進む
		Params.AddRoomPage();

		//UIの表示
		RoomShow.show();
		
		//初回時のみ左ボタン生成
		if (Params.RoomPage == 1) {
			GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Ui/UiRoomButtonLeft")) as GameObject;
			GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
		}
		//次の背景生成
		GameObjectRoomPlus = new GameObject ();
		//親子づけ
		GameObjectRoomPlus.transform.SetParent(GameObjectRoom.transform, false);
		GameObjectRoomPlus.name = "RoomBase";
		//初期位置
		GameObjectRoomPlus.transform.localPosition = new Vector3(10.5f, 0.0f, 0.0f);
		//部屋
		GameObjectPrefab = Instantiate(Resources.Load(string.Format("Prefabs/Room/room_{0:D2}", Params.RoomTypeNo[Params.RoomPage]))) as GameObject;
		// 親子付け
		GameObjectPrefab.transform.SetParent(GameObjectRoomPlus.transform, false);
		//部屋S
		GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Room/room_s")) as GameObject;
		// 親子付け
		GameObjectPrefab.transform.SetParent(GameObjectRoomPlus.transform, false);

		Params.ShowRoomItemCat (GameObjectRoomPlus);

		UiRoomNormal.NewIConCheck();

		// アニメーションの呼び出し
		iTween.MoveTo(GameObjectRoomPlus, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.75f, "easetype", "easeOutCubic" , "oncomplete" , "iTweenCallback", "oncompletetarget", gameObject));
		iTween.MoveTo(GameObjectRoomBase, iTween.Hash("x", -21f, "y", 0f, "z", 0f, "time", 0.75f, "easetype", "easeOutCubic"));

		SoundController.SeClickPlay();
	}
	
	//イテレートのコールバック
	public void iTweenCallback()
	{
		//古いの削除
		Destroy(GameObjectRoomBase);

		//RoomS非表示
		GameObjectRoomPlus.transform.FindChild("room_s(Clone)").gameObject.SetActive(false);
		//最終ページのとき
		if (Params.RoomPage == Params.RoomPageMax) {
			// No page lies beyond RoomPageMax, so the button destroys itself. Destroy is deferred,
			// so the rest of this method still runs in this frame.
			Destroy(gameObject);
		}
		
		Params.SetRoomStay ();
		GameObjectNewCat = Params.CheckRoomNewCat ();
		// A new cat hands over to UiRoomNewCat. The left and present buttons are removed if
		// present, and the normal room UI and this button are removed too.
		if (GameObjectNewCat != null) {
			GameObjectPrefab = Instantiate (Resources.Load ("Prefabs/Ui/UiRoomNewCat")) as GameObject;
			GameObjectPrefab.transform.SetParent (GameObjectCanvas.transform, false);
			if (GameObjectCanvas.transform.FindChild ("UiRoomButtonLeft(Clone)") != null) {
				Destroy (GameObjectCanvas.transform.FindChild ("UiRoomButtonLeft(Clone)").gameObject);
			}
			if (GameObjectCanvas.transform.FindChild ("UiRoomButtonPresent(Clone)") != null) {
				Destroy (GameObjectCanvas.transform.FindChild ("UiRoomButtonPresent(Clone)").gameObject);
			}
			GameObjectUiRoomNormal = GameObject.Find("UiRoomNormal");
			if (GameObjectUiRoomNormal == null) {
			GameObjectUiRoomNormal = GameObject.Find("UiRoomNormal(Clone)");
			}
			Destroy(GameObjectUiRoomNormal);
			Destroy (gameObject);
		}
	}
}
