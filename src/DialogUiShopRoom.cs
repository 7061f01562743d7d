/*
 * Shows the detail dialog for the shop room chosen in Params.ShopRoomNo: Start loads that room's
 * prefab as a preview, sets the name and price texts, removes the room's New badge from the shop
 * list and passes the room number to Params.SetRoomView. OnClickBuy does not close this dialog; it
 * stacks either the purchase confirmation or the error dialog on Canvas2, and
 * DialogUiShopRoomBuyFinish later destroys this dialog by its clone name. OnClickCancel shrinks
 * and fades the dialog, then destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ダイアログ(UIショップ:部屋)クラス
/// </summary>
public class DialogUiShopRoom : MonoBehaviour
{
	// Canvas
	private GameObject GameObjectCanvas;

	// ゲームオブジェクト
	private GameObject GameObjectPrefab;

	// イメージ
	private Image Image;

	// サウンド 
	private SoundController SoundController;

	/// <summary>
	/// 開始
	/// </summary>
	void Start()
	{
		// Canvas
		GameObjectCanvas = GameObject.Find("Canvas2");

		// イメージ
		Image = GetComponent<Image>();

		// サウンド
		SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

		// ゲームオブジェクト設定
		GameObjectPrefab = (GameObject)Instantiate(Resources.Load(string.Format("Prefabs/Room/room_{0:D2}", Params.ShopRoomNo)));
		// Room prefabs use the zero-based number directly with two digits, so room 3 loads
		// Prefabs/Room/room_03.
		GameObjectPrefab.transform.SetParent(transform.FindChild("Line/Room/Room").gameObject.transform, false);

		// フォント
		if (Localize.Language == (int)Localize.LanguageType.Cn
			|| Localize.Language == (int)Localize.LanguageType.Tw)
		{
			transform.FindChild("Line/TextName").gameObject.GetComponent<Text>().font = Localize.FontArial;
			transform.FindChild("Line/ButtonBuy/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
		}

		// 多言語文字列
		transform.FindChild("Line/TextName").gameObject.GetComponent<Text>().text = Localize.RoomName[Localize.Language, Params.ShopRoomNo];
		transform.FindChild("Line/ButtonBuy/Text").gameObject.GetComponent<Text>().text = Localize.BuyText[Localize.Language];
		// The price shown is LevelCoin[LevelNo]; OnClickBuy checks the same value and
		// DialogUiShopRoomBuyFinish deducts it, so all three must stay in step.
		transform.FindChild("Line/TextPrice").gameObject.GetComponent<Text>().text = string.Format("{0}", Params.LevelCoin[Params.LevelNo]);

		// NEW
		if (Params.ShopRoomStatus[Params.ShopRoomNo] == Params.ShopRoomStatusType.New)
		{
			// The badge is removed only from rooms still marked New, found through the
			// eight-buttons-per-page path: room 9 gives Page01/Button2.
			Destroy(GameObject.Find("UiShopRoom(Clone)").transform.FindChild(string.Format("Scroll View/Scroll Content/Page{0:D2}/Button{1}/New", Params.ShopRoomNo / 8, Params.ShopRoomNo % 8 + 1)).gameObject);
		}

		// 部屋の設定を行う
		Params.SetRoomView(Params.ShopRoomNo);
	}

	#region OnClick イベント

	/// <summary>
	/// Onクリックイベント 黄色ボタン
	/// </summary>
	public void OnClickBuy()
	{
		// 購入チェック
		if (Params.CoinCount < Params.LevelCoin[Params.LevelNo] || Params.RoomPageMax == Params.ROOM_MAX)
		{
			// A purchase is refused when coins are short or RoomPageMax already equals ROOM_MAX;
			// DialogUiShopRoomBuyError tests the second case again to pick its message, so the
			// room-limit message wins when both conditions hold.
			GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/DialogUiShopRoomBuyError"));
		}
		else
		{
			GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/DialogUiShopRoomBuy"));
		}
		// Either dialog goes under Canvas2, on top of this one, which stays open behind it.
		GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);

		// SE
		SoundController.SeClickPlay();
	}

	/// <summary>
	/// Onクリックイベント 赤色ボタン
	/// </summary>
	public void OnClickCancel()
	{
		// Shrinks the panel to zero over 0.4 seconds; iTweenCallback then destroys the whole
		// dialog.
		iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0.0f, "y", 0.0f, "z", 0.0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));
		Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
		// The background starts at alpha 0.375 and fades to zero through SetAlpha, in step with
		// the shrink.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0.0f, "time", 0.4f, "onupdate", "SetAlpha"));

		// SE
		SoundController.SeClickPlay();
	}

	#endregion

	/// <summary>
	/// アルファ設定
	/// </summary>
	private void SetAlpha(float value)
	{
		Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, value);
	}

	/// <summary>
	/// iTween 完了イベント
	/// </summary>
	private void iTweenCallback()
	{
		Destroy(gameObject);
	}
}
