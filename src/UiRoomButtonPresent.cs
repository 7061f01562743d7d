/*
 * Handles the present button in the room view: one click flags a room dialog as open, opens the
 * present dialog and shrinks the button away, destroying it when the 0.3 s tween completes.
 */
using UnityEngine;

public class UiRoomButtonPresent : MonoBehaviour
{
	GameObject GameObjectCanvas;	// Canvasのゲームオブジェクト
	GameObject GameObjectPrefab;	// プレハブのゲームオブジェクト
	SoundController SoundController;	// SoundControllerスクリプト
	bool isDestroy;					// 削除判定

	void Start()
	{
		GameObjectCanvas = GameObject.Find("Canvas");
		SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();
		isDestroy = false;
	}
	
	public void OnClickPresent()
	{
		// isDestroy blocks repeat clicks while the button is shrinking.
		if(Params.isMaskNow || Params.RoomStatus == Params.RoomStatusType.Move || isDestroy){return;}

		Params.isRoomDialog = true;
		isDestroy = true;
		GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Ui/DialogPresent")) as GameObject;
		GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
		// iTweenで縮小
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.3f, "easetype", "easeInBack"
		                                         , "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));
		SoundController.SeClickPlay();
	}
	
	/// <summary>
	/// iTween calls this by the oncomplete name once the shrink finishes.
	/// </summary>
	void iTweenCallback()
	{
		Destroy(gameObject);
	}
}
