/*
 * Asks the player to confirm a room purchase for Params.ShopRoomNo. While open, it raises the
 * CanvasEffectShop canvas to sorting order 1, and each exit puts it back to 0: OnClickYes does so
 * at once before creating DialogUiShopRoomBuyFinish on Canvas2 and destroying itself, while
 * OnClickNo leaves the reset to iTweenCallback after the close animation. No coins are taken here;
 * the deduction happens when the finish dialog starts.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ダイアログ(UIショップ:部屋追加)クラス
/// </summary>
public class DialogUiShopRoomBuy : MonoBehaviour
{
	// Canvas
	private GameObject GameObjectCanvas;

	// ゲームオブジェクト
	private GameObject GameObjectPrefab;

	// イメージ
	private Image Image;

	// キャンバス
	private Canvas Canvas;

	// サウンド 
	private SoundController SoundController;

	/// <summary>
	/// 開始
	/// </summary>
	void Start()
	{
		// Canvas
		GameObjectCanvas = GameObject.Find("Canvas2");

		// キャンバス
		Canvas = GameObject.Find("CanvasEffectShop").GetComponent<Canvas>();
		// Raised on open; every path that closes this dialog sets it back to 0, so any new close
		// path must do the same.
		Canvas.sortingOrder = 1;

		// イメージ
		Image = GetComponent<Image>();

		// サウンド
		SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

		// フォント
		if (Localize.Language == (int)Localize.LanguageType.Cn
			|| Localize.Language == (int)Localize.LanguageType.Tw)
		{
			transform.FindChild("Line/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
			transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
			transform.FindChild("Line/ButtonYes/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
			transform.FindChild("Line/ButtonNo/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
		}

		// 多言語文字列
		transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = string.Format(Localize.DialogUiShopBuyCheckText[Localize.Language], Localize.RoomName[Localize.Language, Params.ShopRoomNo]);
		// The title uses RoomAddText, which the error dialog also uses as its title.
		transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().text = Localize.RoomAddText[Localize.Language];
		transform.FindChild("Line/ButtonYes/Text").gameObject.GetComponent<Text>().text = Localize.YesText[Localize.Language];
		transform.FindChild("Line/ButtonNo/Text").gameObject.GetComponent<Text>().text = Localize.NoText[Localize.Language];
	}

	#region OnClick イベント

	/// <summary>
	/// Onクリックイベント 黄色ボタン
	/// </summary>
	public void OnClickYes()
	{
		// The finish dialog is created before this one is destroyed; its Start deducts the coins
		// and records the purchase.
		GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/DialogUiShopRoomBuyFinish"));
		GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);

		// キャンバス
		Canvas.sortingOrder = 0;

		// Closes without animation; because Destroy is deferred to the end of the frame, the sound
		// call below still runs.
		Destroy(gameObject);

		// SE
		SoundController.SeYesPlay();
	}

	/// <summary>
	/// Onクリックイベント 赤色ボタン
	/// </summary>
	public void OnClickNo()
	{
		// Closing by No shrinks the panel over 0.4 seconds, and the sorting order stays at 1 until
		// iTweenCallback resets it.
		iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0.0f, "y", 0.0f, "z", 0.0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));
		Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0.0f, "time", 0.4f, "onupdate", "SetAlpha"));

		// SE
		SoundController.SeNoPlay();
	}

	#endregion

	/// <summary>
	/// アルファ設定
	/// </summary>
	private void SetAlpha(float value)
	{
		// Called by name from the ValueTo fade with each value from 0.375 down to 0.
		Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, value);
	}

	/// <summary>
	/// iTween 完了イベント
	/// </summary>
	private void iTweenCallback()
	{
		// キャンバス
		Canvas.sortingOrder = 0;
		Destroy(gameObject);

	}
}
