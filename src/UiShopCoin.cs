/// <summary>
/// Shows the coin shop panel. Start finds the Canvas and the SoundController, switches the heading
/// and the four buttons' name and price labels to Localize.FontArial for the Cn and Tw languages,
/// and fills those labels from Localize tables and Params. A back press builds the main shop panel
/// from the UiShop prefab and destroys this one. A coin button press records its number in
/// Params.ShopCoinNo and opens a DialogUiShopCoin dialog on top of this panel. Both handlers use
/// fields that Start sets, so they must not run before Start.
/// </summary>
public class UiShopCoin : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Scene root that new panels and dialogs are parented to; Start finds it by name.
	/// </summary>
	private UnityEngine.GameObject GameObjectCanvas;
	/// <summary>
	/// Reused by both click handlers to hold the instance they have just created.
	/// </summary>
	private UnityEngine.GameObject GameObjectPrefab;
	SoundController              SoundController;

	// Use this for initialization
	void Start (){
		// Canvasオブジェクトを取得
		GameObjectCanvas = UnityEngine.GameObject.Find("Canvas");
		// 音の制御オブジェクトを取得
		SoundController = UnityEngine.GameObject.Find("SoundController").GetComponent<SoundController>();

		// For the Cn and Tw languages, the heading and all eight button labels switch to
		// Localize.FontArial before any text is written.
		if(Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
		{
			// フォント切り替え
			transform.FindChild("Icon/Text")					             .GetComponent<UnityEngine.UI.Text>().font = Localize.FontArial;
			transform.FindChild("Page/Button1/TextName")			         .GetComponent<UnityEngine.UI.Text>().font = Localize.FontArial;
			transform.FindChild("Page/Button2/TextName")			         .GetComponent<UnityEngine.UI.Text>().font = Localize.FontArial;
			transform.FindChild("Page/Button3/TextName")			         .GetComponent<UnityEngine.UI.Text>().font = Localize.FontArial;
			transform.FindChild("Page/Button4/TextName")			         .GetComponent<UnityEngine.UI.Text>().font = Localize.FontArial;
			transform.FindChild("Page/Button1/TextPrice")			         .GetComponent<UnityEngine.UI.Text>().font = Localize.FontArial;
			transform.FindChild("Page/Button2/TextPrice")			         .GetComponent<UnityEngine.UI.Text>().font = Localize.FontArial;
			transform.FindChild("Page/Button3/TextPrice")			         .GetComponent<UnityEngine.UI.Text>().font = Localize.FontArial;
			transform.FindChild("Page/Button4/TextPrice")			         .GetComponent<UnityEngine.UI.Text>().font = Localize.FontArial;
		}

		// テキストの設定
		transform.FindChild("Icon/Text")					             .GetComponent<UnityEngine.UI.Text>().text = Localize.ShopText[Localize.Language];
		// Each button's coin count is the current level's base coin amount multiplied by that
		// button's multiplier, placed into the {0} of the localized format. For example, a
		// LevelCoin[LevelNo] of 50 and a CoinBuyMultiply[1] of 5 put 250 into Button2's label.
		// Params.LevelNo must be a valid index into Params.LevelCoin.
		transform.FindChild("Page/Button1/TextName")			         .GetComponent<UnityEngine.UI.Text>().text = string.Format(Localize.CoinCountName[Localize.Language], Params.LevelCoin[Params.LevelNo] * Params.CoinBuyMultiply[0]);
		transform.FindChild("Page/Button2/TextName")			         .GetComponent<UnityEngine.UI.Text>().text = string.Format(Localize.CoinCountName[Localize.Language], Params.LevelCoin[Params.LevelNo] * Params.CoinBuyMultiply[1]);
		transform.FindChild("Page/Button3/TextName")			         .GetComponent<UnityEngine.UI.Text>().text = string.Format(Localize.CoinCountName[Localize.Language], Params.LevelCoin[Params.LevelNo] * Params.CoinBuyMultiply[2]);
		transform.FindChild("Page/Button4/TextName")			         .GetComponent<UnityEngine.UI.Text>().text = string.Format(Localize.CoinCountName[Localize.Language], Params.LevelCoin[Params.LevelNo] * Params.CoinBuyMultiply[3]);
		// Price labels are read directly from a table indexed by language and by button number 0
		// to 3; nothing is computed.
		transform.FindChild("Page/Button1/TextPrice")			         .GetComponent<UnityEngine.UI.Text>().text = Localize.CoinSetName[Localize.Language,0];
		transform.FindChild("Page/Button2/TextPrice")			         .GetComponent<UnityEngine.UI.Text>().text = Localize.CoinSetName[Localize.Language,1];
		transform.FindChild("Page/Button3/TextPrice")			         .GetComponent<UnityEngine.UI.Text>().text = Localize.CoinSetName[Localize.Language,2];
		transform.FindChild("Page/Button4/TextPrice")			         .GetComponent<UnityEngine.UI.Text>().text = Localize.CoinSetName[Localize.Language,3];
	}

	// --------------------------------------------------------------------
	// OnClickCancel
	// 説明：戻るボタンを選択した場合の処理
	// --------------------------------------------------------------------
	public void OnClickCancel()
	{
		// ダイアログを表示
		GameObjectPrefab = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/Ui/UiShop")) as UnityEngine.GameObject;
		// Passing false for worldPositionStays lets the new UiShop panel keep its prefab layout
		// inside the Canvas.
		GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
		// Unity destroys the object at the end of the frame, so the sound call below still runs on
		// this component.
		UnityEngine.Object.Destroy(gameObject);

		// 効果音再生
		SoundController.SeClickPlay();
	}

	// --------------------------------------------------------------------
	// OnClickCoin
	// 説明：Page01の項目を選択した
	// --------------------------------------------------------------------
	public void OnClickCoin(int ButtonNo)
	{
		// The chosen button number is stored in Params, and this panel stays open underneath the
		// dialog.
		Params.ShopCoinNo = ButtonNo;

		// ダイアログを表示
		GameObjectPrefab = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/Ui/DialogUiShopCoin")) as UnityEngine.GameObject;
		GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);

		// 効果音再生
		SoundController.SeClickPlay();
	}
}
