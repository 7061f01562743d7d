/*
 * Confirms an item purchase as soon as it is instantiated: Start marks the shop list button as
 * sold out, deducts the item's price, records the purchase and logs an analytics event, so each
 * instance applies one purchase. The chosen item comes from Params.ShopItemNo, which must be set
 * before the prefab is created. OnClickYes shrinks and fades the dialog, hides the banner ad and
 * starts the shop transition mask, whose completion callback MaskInCallback loads the RoomItemPut
 * scene. OnClickNo shrinks and fades the dialog and destroys it when the shrink finishes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// ダイアログ(UIショップ:アイテム購入完了)クラス
/// </summary>
public class DialogUiShopItemBuyFinish : MonoBehaviour
{
	// ゲームオブジェクト
	private GameObject GameObjectPrefab;

	// トランジション
	private TransitionScaleMask TransitionScaleMask;

	// ローデータ イメージ
	private RawImage RawImage;

	// サウンド 
	private SoundController SoundController;

	/// <summary>
	/// 開始
	/// </summary>
	void Start()
	{
		// トランジション
		TransitionScaleMask = GameObject.Find("CanvasEffectShop/UiTransition").GetComponent<TransitionScaleMask>();

		// ローデータ イメージ
		RawImage = transform.FindChild("RawImage").GetComponent<RawImage>();

		// サウンド
		SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

		// Removes the item dialog instance by its clone name; Unity's Destroy takes effect at the
		// end of the frame, not immediately.
		Destroy(GameObject.Find("DialogUiShopItem(Clone)"));

		// ゲームオブジェクト設定
		GameObjectPrefab = (GameObject)Instantiate(Resources.Load(string.Format("Prefabs/Item/item_lv{0:D3}", Params.ShopItemNo + 1)));
		// Prefab files are numbered from one while ShopItemNo counts from zero, so item 0 loads
		// Prefabs/Item/item_lv001; passing false keeps the prefab's local layout under Line/Item
		// instead of its world position.
		GameObjectPrefab.transform.SetParent(transform.FindChild("Line/Item").gameObject.transform, false);

		// フォント
		if (Localize.Language == (int)Localize.LanguageType.Cn
			|| Localize.Language == (int)Localize.LanguageType.Tw)
		{
			// For the Cn and Tw languages, all four labels switch to Localize.FontArial before
			// their strings are set.
			transform.FindChild("Line/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
			transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
			transform.FindChild("Line/ButtonYes/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
			transform.FindChild("Line/ButtonNo/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
		}

		// 多言語文字列
		transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = String.Format(Localize.DialogUiShopItemPutText[Localize.Language], Localize.ItemName[Localize.Language, Params.ShopItemNo]);
		transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().text = Localize.DialogUiShopBuyFinishTitleText[Localize.Language];
		transform.FindChild("Line/ButtonYes/Text").gameObject.GetComponent<Text>().text = Localize.YesText[Localize.Language];
		transform.FindChild("Line/ButtonNo/Text").gameObject.GetComponent<Text>().text = Localize.NoText[Localize.Language];

		// 品切れ
		GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/Soldout"));
		// The shop list has eight buttons per page, with pages numbered from zero and buttons from
		// one: item 11 gives 11 / 8 = 1 and 11 % 8 + 1 = 4, so Page01/Button4. The sold-out marker
		// is parented there, and GameObjectPrefab now holds the marker instead of the item model.
		GameObjectPrefab.transform.SetParent(GameObject.Find("UiShopItem(Clone)").transform.FindChild(String.Format("Scroll View/Scroll Content/Page{0:D2}/Button{1}", Params.ShopItemNo / 8, Params.ShopItemNo % 8 + 1)).gameObject.transform, false);

		// コイン削除
		Destroy(GameObject.Find("UiShopItem(Clone)").transform.FindChild(String.Format("Scroll View/Scroll Content/Page{0:D2}/Button{1}/IconCoin(Clone)", Params.ShopItemNo / 8, Params.ShopItemNo % 8 + 1)).gameObject);
		// Uses the same page and button path as the sold-out marker; the coin icon and price text
		// are removed so the button shows the marker instead.
		Destroy(GameObject.Find("UiShopItem(Clone)").transform.FindChild(String.Format("Scroll View/Scroll Content/Page{0:D2}/Button{1}/TextPrice", Params.ShopItemNo / 8, Params.ShopItemNo % 8 + 1)).gameObject);

		// コイン減算
		Params.SubCoinCount(Params.ItemPrice[Params.ShopItemNo]);

		// アイテム購入計上
		Params.CalkItemBuy(Params.ShopItemNo);

		// グーグルアナリティクスイベント設定
		Params.GoogleAnalytics.LogEvent("Android_Shop", "Item", "Level" + Params.LevelNo, Params.ShopItemNo);

		// SE フラッシュ再生
		SoundController.SeFlashPlay();
	}

	#region OnClick イベント

	/// <summary>
	/// Onクリックイベント 黄色ボタン
	/// </summary>
	public void OnClickYes()
	{
		// Unlike OnClickNo, this shrink has no completion callback, so the dialog is not destroyed
		// here; it stays until MaskInCallback loads another scene.
		iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0.0f, "y", 0.0f, "z", 0.0f, "time", 0.4f, "easetype", "easeInBack"));
		// Alpha is set to 0.812 first so that the fade in the next line starts from the same
		// value; both tweens last 0.4 seconds and end together.
		RawImage.color = new Color(RawImage.color.r, RawImage.color.g, RawImage.color.b, 0.812f);
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.812f, "to", 0.0f, "time", 0.4f, "onupdate", "SetAlpha"));

		// 広告
		Params.AdMobBannerView.Hide();

		// トランジション
		TransitionScaleMask.MaskInStart(new TransitionScaleMask.onComplete(MaskInCallback));

		// SE
		SoundController.SeClickPlay();
		SoundController.SeClosePlay();
	}

	/// <summary>
	/// OnClickNo()
	/// Onクリックイベント 赤色ボタン
	/// </summary>
	public void OnClickNo()
	{
		iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0.0f, "y", 0.0f, "z", 0.0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));
		RawImage.color = new Color(RawImage.color.r, RawImage.color.g, RawImage.color.b, 0.812f);
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.812f, "to", 0.0f, "time", 0.4f, "onupdate", "SetAlpha"));

		// SE
		SoundController.SeNoPlay();
	}

	#endregion

	/// <summary>
	/// アルファ設定
	/// </summary>
	private void SetAlpha(float value)
	{
		// iTween calls this by name as the onupdate handler on each frame of the fade; only alpha
		// changes, while red, green and blue are kept.
		RawImage.color = new Color(RawImage.color.r, RawImage.color.g, RawImage.color.b, value);
	}

	/// <summary>
	/// iTween 完了イベント
	/// </summary>
	private void iTweenCallback()
	{
		// Runs when the shrink started in OnClickNo completes, 0.4 seconds after the click.
		Destroy(gameObject);
	}

	/// <summary>
	/// マスク戻りコールバック関数
	/// </summary>
	public void MaskInCallback()
	{
		// ItemPutNo carries the bought item into the RoomItemPut scene, and isUiItem is cleared
		// before the scene loads.
		Params.isUiItem = false;
		Params.ItemPutNo = Params.ShopItemNo;
		SceneManager.LoadScene("RoomItemPut");
	}
}
