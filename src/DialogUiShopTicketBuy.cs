/*
 * Asks the player to confirm the ticket pack in Params.ShopTicketNo, reusing the shop's buy-check
 * text with the formatted pack name inserted. OnClickYes creates DialogUiShopTicketBuyFinish on
 * Canvas and destroys this dialog at once; OnClickNo shrinks and fades it, then destroys it when
 * the shrink completes. Unlike the room confirmation, it changes no canvas sorting order, and no
 * coins are taken here.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ダイアログ(UIショップ:チケット購入)クラス
/// </summary>
public class DialogUiShopTicketBuy : MonoBehaviour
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
			// For the Cn and Tw languages, all four labels use Localize.FontArial before their
			// texts are set.
			transform.FindChild("Line/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
			transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
			transform.FindChild("Line/ButtonYes/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
			transform.FindChild("Line/ButtonNo/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
		}


		// 多言語文字列
		transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = string.Format(Localize.DialogUiShopBuyCheckText[Localize.Language], (string.Format(Localize.TicketCountName[Localize.Language], Params.TicketBuyMultiply[Params.ShopTicketNo])));
		// The pack name is formatted first, then placed inside DialogUiShopBuyCheckText, the same
		// check text the room confirmation uses.
		transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().text = Localize.DialogUiShopTicketBuyTitleText[Localize.Language];
		transform.FindChild("Line/ButtonYes/Text").gameObject.GetComponent<Text>().text = Localize.YesText[Localize.Language];
		transform.FindChild("Line/ButtonNo/Text").gameObject.GetComponent<Text>().text = Localize.NoText[Localize.Language];
	}

	#region OnClick イベント

	/// <summary>
	/// Onクリックイベント 黄色ボタン
	/// </summary>
	public void OnClickYes()
	{
		// The finish dialog is created before this one is destroyed, so one of the two is on
		// screen at every point.
		GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/DialogUiShopTicketBuyFinish"));
		GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);

		// Destroy is deferred to the end of the frame, so the sound call below still runs.
		Destroy(gameObject);

		// SE
		SoundController.SeYesPlay();
	}

	/// <summary>
	/// Onクリックイベント 赤色ボタン
	/// </summary>
	public void OnClickNo()
	{
		// No starts a 0.4 second shrink whose completion calls iTweenCallback to destroy the
		// dialog.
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
		// iTween passes in each fade value from 0.375 to 0; only alpha changes.
		Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, value);
	}

	/// <summary>
	/// iTween 完了イベント
	/// </summary>
	private void iTweenCallback()
	{
		// Called by iTween when the shrink started in OnClickNo ends.
		Destroy(gameObject);
	}
}
