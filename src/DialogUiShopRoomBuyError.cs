/*
 * Explains why a room purchase was refused. If Params.RoomPageMax equals ROOM_MAX, it shows the
 * room-limit text; otherwise it shows the not-enough-coins text, and it plays a warning sound on
 * open. Like the confirmation dialog, it raises CanvasEffectShop to sorting order 1 on open and
 * resets it to 0 in iTweenCallback once the OK close animation finishes.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ダイアログ(UIショップ:部屋追加中止)クラス
/// </summary>
public class DialogUiShopRoomBuyError : MonoBehaviour
{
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
		// キャンバス
		Canvas = GameObject.Find("CanvasEffectShop").GetComponent<Canvas>();
		Canvas.sortingOrder = 1;

		// イメージ
		Image = GetComponent<Image>();

		// サウンド
		SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

		// フォント
		if (Localize.Language == (int)Localize.LanguageType.Cn
			|| Localize.Language == (int)Localize.LanguageType.Tw)
		{
			transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
			transform.FindChild("Line/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
		}

		// 多言語文字列
		transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().text = Localize.RoomAddText[Localize.Language];
		// Mirrors the refusal check in DialogUiShopRoom.OnClickBuy; any case other than the room
		// limit is reported as missing coins.
		if (Params.RoomPageMax == Params.ROOM_MAX)
		{
			transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = Localize.DialogUiShopRoomMaxText[Localize.Language];
		}
		else
		{
			transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = Localize.DialogUiShopNoCoinText[Localize.Language];
		}

		// SE
		SoundController.SeWarningPlay();
	}

	#region OnClick イベント

	/// <summary>
	/// Onクリックイベント 黄色ボタン
	/// </summary>
	public void OnClickOk()
	{
		// OK starts a 0.4 second shrink; destroying the dialog and resetting the sorting order
		// both wait for its completion callback.
		iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0.0f, "y", 0.0f, "z", 0.0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));
		Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0.0f, "time", 0.4f, "onupdate", "SetAlpha"));

		// SE
		SoundController.SeYesPlay();
	}

	#endregion

	/// <summary>
	/// アルファ設定
	/// </summary>
	private void SetAlpha(float value)
	{
		// Receives each fade value from 0.375 down to 0 and keeps the colour's other channels
		// unchanged.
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
