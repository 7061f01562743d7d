/*
 * Slides the room view one page to the left when its button is clicked. OnClickLeft does nothing
 * while Params reports a move. Otherwise it lowers the page in Params and builds a new RoomPlus
 * holder at x -10.5 from the page's room prefab plus room_s and room_g. It then tweens that holder
 * to the origin while the current RoomBase tweens to x 21. When the new room's tween ends,
 * iTweenCallback destroys the old RoomBase and renames RoomPlus to RoomBase so the next click
 * finds it. It then calls Params.SetRoomStay. Start must have run first, since the click uses the
 * Room and Canvas objects it caches.
 */
using UnityEngine;

public class UiRoomItemPutButtonLeft : MonoBehaviour
{
	private GameObject GameObjectRoom;
    private GameObject GameObjectRoomBase;
    private GameObject GameObjectRoomPlus;
    private GameObject GameObjectCanvas;
    private GameObject GameObjectPrefab;
    private SoundController SoundController;

	void Start()
	{
		GameObjectRoom = GameObject.Find ("Room");
        GameObjectCanvas = GameObject.Find("Canvas");
        this.SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();
    }

    public void OnClickLeft()
    {
        // 移動中だったら処理を停止
        if (Params.RoomStatus == Params.RoomStatusType.Move) { return; }

        // Looked up on every click rather than cached in Start, because iTweenCallback destroys
        // the old RoomBase and renames the new holder, so the object under this path changes after
        // each page turn.
        GameObjectRoomBase = GameObject.Find("Room/RoomBase");

        // プロパティを設定する
        Params.SubRoomPage();

        // お部屋の見た目を変える
        RoomShow.show();

        // Checked after the page has already been lowered, so this matches the page just below
        // RoomPageMax, the value at which the right button destroys itself; stepping back from
        // there needs a right button again.
        if (Params.RoomPage == (Params.RoomPageMax - 1))
        {
            // 右に移動するボタン
            GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/UiRoomItemPutButtonRight"));
            GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
        }

        // 新しい部屋の準備
        GameObjectRoomPlus = new GameObject();
        GameObjectRoomPlus.transform.SetParent(GameObjectRoom.transform, false);
        GameObjectRoomPlus.name = "RoomPlus";
        // Starts one room width to the left, out of view, while the old base travels 21 to the
        // right in the same 0.75 seconds.
        GameObjectRoomPlus.transform.localPosition = new Vector3(-10.5f, 0, 0);

        // D2 pads the type number to two digits, so type 3 loads Prefabs/Room/room_03; the index
        // is the page already lowered above.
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
            "x", 21.0f, "y", 0.0f, "z", 0.0f,
            "time", 0.75f,
            "easetype", "easeOutCubic"));

        this.SoundController.SeClickPlay();
    }

    public void iTweenCallback()
    {
        // Reached only from the new room's tween, the one that names this method as oncomplete, so
        // both rooms have finished moving.
        Destroy(GameObjectRoomBase);

        GameObjectRoomPlus.name = "RoomBase";

        // 余り物の個数は非アクティブにする
        GameObjectRoomPlus.transform.FindChild("room_s(Clone)").gameObject.SetActive(false);

        // Destroy takes effect at the end of the frame, so SetRoomStay below still runs even when
        // this button removes itself at page 0.
        if (Params.RoomPage == 0)
        {
            // 最初のお部屋なら、左に移動するボタンは不要
            Destroy(gameObject);
        }

        Params.SetRoomStay();
    }
}
