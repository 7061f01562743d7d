/*
 * Mirrors the left button to page one room to the right. A click is ignored during a move;
 * otherwise it raises the page in Params and builds the next room in a RoomPlus holder at x 10.5.
 * It slides that holder to the origin while pushing the current RoomBase to x -21. The new room's
 * tween completion calls iTweenCallback, which deletes the old base and promotes RoomPlus to
 * RoomBase for the following click. It then hides the room_s clone and calls Params.SetRoomStay. A
 * left button is created when page 1 is reached, and this button destroys itself on reaching
 * RoomPageMax.
 */
using UnityEngine;

public class UiRoomItemPutButtonRight : MonoBehaviour
{
    private GameObject GameObjectRoom;
    private GameObject GameObjectRoomBase;
    private GameObject GameObjectRoomPlus;
    private GameObject GameObjectCanvas;
    private GameObject GameObjectPrefab;
    private SoundController SoundController;

    void Start()
    {
        GameObjectRoom = GameObject.Find("Room");
        GameObjectCanvas = GameObject.Find("Canvas");
        this.SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();
    }

    public void OnClickRight()
    {
        // 移動中だったら処理を停止
        if (Params.RoomStatus == Params.RoomStatusType.Move) { return; }

        // Fetched per click because the previous callback replaced the object at this path with
        // the renamed RoomPlus.
        GameObjectRoomBase = GameObject.Find("Room/RoomBase");

        // プロパティを設定する
        Params.AddRoomPage();

        // お部屋の見た目を変える
        RoomShow.show();

        // Page 1 is the first page reachable only from the left, so the left button, removed at
        // page 0, is recreated here.
        if (Params.RoomPage == 1)
        {
            // 左に移動するボタン
            GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/UiRoomItemPutButtonLeft"));
            GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
        }

        // 新しい部屋の準備
        GameObjectRoomPlus = new GameObject();
        GameObjectRoomPlus.transform.SetParent(GameObjectRoom.transform, false);
        GameObjectRoomPlus.name = "RoomPlus";
        // Positive offset places the incoming room to the right, matching the old base's leftward
        // move to -21.
        GameObjectRoomPlus.transform.localPosition = new Vector3(10.5f, 0, 0);

        // The index is the page just raised; with RoomTypeNo[1] equal to 5 this loads
        // Prefabs/Room/room_05.
        GameObjectPrefab = (GameObject)Instantiate(Resources.Load(string.Format("Prefabs/Room/room_{0:D2}", Params.RoomTypeNo[Params.RoomPage])));
        GameObjectPrefab.transform.SetParent(GameObjectRoomPlus.transform, false);

        GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Room/room_s"));
        GameObjectPrefab.transform.SetParent(GameObjectRoomPlus.transform, false);

        GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Room/room_g"));
        GameObjectPrefab.transform.SetParent(GameObjectRoomPlus.transform, false);

        // お部屋におもちゃを設定
        Params.ShowRoomItem(GameObjectRoomPlus);

        // お部屋を動かす
        iTween.MoveTo(GameObjectRoomPlus, iTween.Hash(
            "x", 0.0f, "y", 0.0f, "z", 0.0f,
            "time", 0.75f,
            "easetype", "easeOutCubic",
            "oncomplete", "iTweenCallback", "oncompletetarget", gameObject
        ));

        iTween.MoveTo(GameObjectRoomBase, iTween.Hash(
			"x", -21.0f, "y", 0.0f, "z", 0.0f,
            "time", 0.75f,
            "easetype", "easeOutCubic"));

        this.SoundController.SeClickPlay();
    }

    public void iTweenCallback()
    {
        // Only the incoming room's tween calls back here, so the old base is deleted after both
        // 0.75-second moves end.
        Destroy(GameObjectRoomBase);

        GameObjectRoomPlus.name = "RoomBase";

        // 余り物の個数は非アクティブにする
        GameObjectRoomPlus.transform.FindChild("room_s(Clone)").gameObject.SetActive(false);

        // Compares with RoomPageMax itself, while the left button's creation test uses RoomPageMax
        // - 1; the destroy is deferred, so SetRoomStay still runs.
        if (Params.RoomPage == (Params.RoomPageMax))
        {
            // 最後のお部屋なら、移動のボタンは不要
            Destroy(gameObject);
        }

        Params.SetRoomStay();
    }
}
