/*
 * Completes a room purchase as soon as it starts: it destroys the room detail dialog, shows the
 * bought room's preview and a message, deducts LevelCoin[LevelNo], records the purchase with
 * Params.CalkRoomBuy and logs an analytics event, so each instance charges once. The message
 * number is RoomPageMax + 2, read before CalkRoomBuy runs, so a value of 0 shows 2. OnClickOk
 * shrinks and fades the dialog and destroys it when the shrink completes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ダイアログ(UIショップ:部屋追加完了)クラス
/// </summary>
public class DialogUiShopRoomBuyFinish : MonoBehaviour
{
	// ゲームオブジェクト
	private GameObject GameObjectPrefab;

	// ローデータ イメージ
	private RawImage RawImage;

	// サウンド 
	private SoundController SoundController;

	/// <summary>
	/// 開始
	/// </summary>
	void Start()
	{
		// ローデータ イメージ
		RawImage = transform.FindChild("RawImage").GetComponent<RawImage>();

		// サウンド
		SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

		// The detail dialog stayed open behind the confirmation; it is removed here by its clone
		// name.
		Destroy(GameObject.Find("DialogUiShopRoom(Clone)"));

		// ゲームオブジェクト設定
		GameObjectPrefab = (GameObject)Instantiate(Resources.Load(string.Format("Prefabs/Room/room_{0:D2}", Params.ShopRoomNo)));
		// Loads the same room_{D2} prefab as the detail dialog and places it under Line/Room/Room,
		// keeping its local layout.
		GameObjectPrefab.transform.SetParent(transform.FindChild("Line/Room/Room").gameObject.transform, false);

		// フォント
		if (Localize.Language == (int)Localize.LanguageType.Cn
			|| Localize.Language == (int)Localize.LanguageType.Tw)
		{
			transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
		}

		// 多言語文字列
		transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().text = String.Format(Localize.DialogUiShopRoomBuyFinishDialog[Localize.Language], Params.RoomPageMax+2);

		// コイン減算
		Params.SubCoinCount(Params.LevelCoin[Params.LevelNo]);

		// 拡張選択
		Params.CalkRoomBuy(Params.ShopRoomNo);

		// グーグルアナリティクスイベント設定
		Params.GoogleAnalytics.LogEvent("Android_Shop", "Room", "Level" + Params.LevelNo, Params.ShopRoomNo);

		// SE フラッシュ再生
		SoundController.SeFlashPlay();
	}

	#region OnClick イベント

	/// <summary>
	/// Onクリックイベント 黄色ボタン
	/// </summary>
	public void OnClickOk()
	{
		// OK shrinks the panel over 0.4 seconds, and iTweenCallback destroys the dialog
		// afterwards.
		iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0.0f, "y", 0.0f, "z", 0.0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));
		RawImage.color = new Color(RawImage.color.r, RawImage.color.g, RawImage.color.b, 0.812f);
		// The RawImage fade runs from 0.812 to zero over the same 0.4 seconds.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.812f, "to", 0.0f, "time", 0.4f, "onupdate", "SetAlpha"));

		// SE
		SoundController.SeYesPlay();
	}

	#endregion

	/// <summary>
	/// アルファ設定
	/// </summary>
	private void SetAlpha(float value)
	{
		RawImage.color = new Color(RawImage.color.r, RawImage.color.g, RawImage.color.b, value);
	}

	/// <summary>
	/// iTween 完了イベント
	/// </summary>
	private void iTweenCallback()
	{
		Destroy(gameObject);
	}

}
