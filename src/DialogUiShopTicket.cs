/*
 * Shows the detail dialog for the ticket pack chosen in Params.ShopTicketNo, with a name built
 * from TicketBuyMultiply and a price of LevelCoin[LevelNo] times that pack's TicketBuyPrice.
 * OnClickBuy leaves this dialog open and stacks either the confirmation or the error dialog on the
 * Canvas object, choosing by coins alone. OnClickCancel shrinks and fades the dialog, then
 * destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ダイアログ(UIショップ:チケット)クラス
/// </summary>
public class DialogUiShopTicket : MonoBehaviour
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
		GameObjectCanvas = GameObject.Find("Canvas");

		// イメージ
		Image = GetComponent<Image>();

		// サウンド
		SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

		// フォント
		if (Localize.Language == (int)Localize.LanguageType.Cn
			|| Localize.Language == (int)Localize.LanguageType.Tw)
		{
			transform.FindChild("Line/TextName").gameObject.GetComponent<Text>().font = Localize.FontArial;
			transform.FindChild("Line/ButtonBuy/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
		}

		// 多言語文字列
		transform.FindChild("Line/TextName").gameObject.GetComponent<Text>().text = string.Format(Localize.TicketCountName[Localize.Language], Params.TicketBuyMultiply[Params.ShopTicketNo]);
		// For example, a LevelCoin of 100 at the current level and a TicketBuyPrice of 3 show 300;
		// OnClickBuy compares CoinCount with the same product.
		transform.FindChild("Line/TextPrice").gameObject.GetComponent<Text>().text = string.Format("{0}", Params.LevelCoin[Params.LevelNo] * Params.TicketBuyPrice[Params.ShopTicketNo]);
		transform.FindChild("Line/ButtonBuy/Text").gameObject.GetComponent<Text>().text = Localize.BuyText[Localize.Language];
	}

	#region OnClick イベント

	/// <summary>
	/// Onクリックイベント 黄色ボタン
	/// </summary>
	public void OnClickBuy()
	{
		// 購入チェック
		if (Params.CoinCount < Params.LevelCoin[Params.LevelNo] * Params.TicketBuyPrice[Params.ShopTicketNo])
		{
			// A ticket purchase is refused only when coins are short: with 300 needed, 299 coins
			// open the error dialog and 300 open the confirmation.
			GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/DialogUiShopTicketBuyError"));
		}
		else
		{
			GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/DialogUiShopTicketBuy"));
		}
		// Parented under Canvas, not Canvas2 as the room dialogs use.
		GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);

		// SE
		SoundController.SeClickPlay();
	}

	/// <summary>
	/// Onクリックイベント 赤色ボタン
	/// </summary>
	public void OnClickCancel()
	{
		// Shrinks the panel over 0.4 seconds; its completion calls iTweenCallback, which destroys
		// the dialog.
		iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0.0f, "y", 0.0f, "z", 0.0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));
		Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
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
