/// <summary>
/// Shows the room shop. Start finds both canvases and the SoundController, sets the paging scroll
/// view's maximum page to 1, calls Params.DisableNewIconShopRoom and fills ten room buttons on
/// Page00 and Page01 according to Params.ShopRoomStatus. Unlike the item shop, these buttons
/// already contain IconQuestion, IconCoin and New children, and the code deletes whichever ones a
/// status does not need instead of instantiating icons. A press stores page*8 plus the button
/// number in Params.ShopRoomNo and opens DialogUiShopRoom on Canvas2. Back builds UiShop on Canvas
/// and destroys this panel. PageChangeCallback is registered with an empty body, since Start fills
/// every button.
/// </summary>
public class UiShopRoom : UnityEngine.MonoBehaviour
{
	private UnityEngine.GameObject GameObjectCanvas;
	private UnityEngine.GameObject GameObjectCanvas2;
	private UnityEngine.GameObject GameObjectPrefab;
	private UnityEngine.GameObject GameObjectButton;
	PagingScrollViewController PagingScrollViewController;
	SoundController            SoundController;

	// Use this for initialization
	void Start (){
		// Canvasオブジェクトを取得
		GameObjectCanvas = UnityEngine.GameObject.Find("Canvas");
		GameObjectCanvas2 = UnityEngine.GameObject.Find("Canvas2");
		// 音の制御オブジェクトを取得
		SoundController = UnityEngine.GameObject.Find("SoundController").GetComponent<SoundController>();

		// ScrollViewを取得
		PagingScrollViewController = transform.FindChild("Scroll View").gameObject.GetComponent<PagingScrollViewController>();

		// 2ページを初期設定とする
		PagingScrollViewController.SetPageMax(1);

		// スクロールビューにページ番号を付ける
		PagingScrollViewController.ShowPage();

		// ページが遷移した時に呼ばれるメソッドを登録する
		PagingScrollViewController.SetPageChangeCallback(PageChangeCallback);

		if(Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
		{
			// フォント切り替え
			transform.FindChild("Icon/Text")					             .GetComponent<UnityEngine.UI.Text>().font = Localize.FontArial;
		}

		// テキストの設定
		transform.FindChild("Icon/Text")					             .GetComponent<UnityEngine.UI.Text>().text = Localize.ShopText[Localize.Language];

		// 全てのNEW表示をOFFにする
		Params.DisableNewIconShopRoom();

		// 全てのアイテムを表示
		for (int j = 0; j < 2; j++)
		{
			for (int i = 0; i < 8; i++)
			{
				// Only indices 0 to 9 are filled: Page00 Button1 to 8, then Page01 Button1 and 2.
				// At index 10 the inner loop stops.
				if ((j*8+i) >= 10)
					break;
				GameObjectButton = transform.FindChild(string.Format("Scroll View/Scroll Content/Page{0:D2}/Button{1}", j, i+1)).gameObject;

				// ステータスで分岐
				if (Params.ShopRoomStatus[j*8+i] == Params.ShopRoomStatusType.Disable)
				{
					// はずれマーク
					GameObjectButton.transform.FindChild("Room")		   .gameObject.SetActive(false);
					// A disabled room keeps only the grey back and its IconQuestion child. The
					// room picture is hidden, the name, coin icon and price are removed, and the
					// Button is turned off.
					GameObjectButton.transform.FindChild("Back")		   .gameObject.GetComponent<UnityEngine.UI.Image>().color = new UnityEngine.Color(0.8509804f, 0.8509804f, 0.8509804f, 1f);
					UnityEngine.Object.Destroy(GameObjectButton.transform.FindChild("TextName")     .gameObject);
					UnityEngine.Object.Destroy(GameObjectButton.transform.FindChild("IconCoin")     .gameObject);
					UnityEngine.Object.Destroy(GameObjectButton.transform.FindChild("TextPrice")    .gameObject);
					GameObjectButton.GetComponent<UnityEngine.UI.Button>().enabled = false;
				}
				else
				{
					if(Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
					{
						// フォント切り替え
						GameObjectButton.transform.FindChild("TextName")	.gameObject.GetComponent<UnityEngine.UI.Text>().font = Localize.FontArial;
					}

					// 項目名、価格表示
					GameObjectButton.transform.FindChild("TextName")  .gameObject.GetComponent<UnityEngine.UI.Text>().text = Localize.RoomName[Localize.Language,j*8+i];
					// Any status other than Disable counts as available here and removes the
					// question icon.
					UnityEngine.Object.Destroy(GameObjectButton.transform.FindChild("IconQuestion")  .gameObject);
					// Every room shows the same price, the current level's Params.LevelCoin entry,
					// rather than a per-room value.
					GameObjectButton.transform.FindChild("TextPrice") .gameObject.GetComponent<UnityEngine.UI.Text>().text = string.Format("{0}", Params.LevelCoin[Params.LevelNo]);
				}

				// This check runs for every status, Disable included, so only New rooms keep the
				// New child.
				if (Params.ShopRoomStatus[j*8+i] != Params.ShopRoomStatusType.New)
				{
					// newマーク
					UnityEngine.Object.Destroy(GameObjectButton.transform.FindChild("New")  .gameObject);
				}
			}
		}
	}

	// --------------------------------------------------------------------
	// OnClickCancel
	// 説明：戻るボタンを選択した場合の処理
	// --------------------------------------------------------------------
	public void OnClickCancel()
	{
		// ダイアログを表示
		GameObjectPrefab = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/Ui/UiShop")) as UnityEngine.GameObject;
		GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
		// Destroy is deferred to the end of the frame, so the click sound below still plays.
		UnityEngine.Object.Destroy(gameObject);

		// 効果音再生
		SoundController.SeClickPlay();
	}

	// --------------------------------------------------------------------
	// OnClickRoom
	// 説明：Page01の項目を選択した
	// --------------------------------------------------------------------
	public void OnClickRoom(int ButtonNo)
	{
		// For example, page 1 and ButtonNo 1 give 9. Start only fills buttons for indices 0 to 9.
		Params.ShopRoomNo = PagingScrollViewController.GetPage() * 8 + ButtonNo;

		// ダイアログを表示
		GameObjectPrefab = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/Ui/DialogUiShopRoom")) as UnityEngine.GameObject;
		// Room dialogs open on Canvas2, and this panel stays underneath them.
		GameObjectPrefab.transform.SetParent(GameObjectCanvas2.transform, false);

		// 効果音再生
		SoundController.SeClickPlay();
	}

	//-------------------------------------------------------
	// PageChangeCallback ページ切替後に呼ばれます
	//-------------------------------------------------------
	void PageChangeCallback(int PageOld, int PageNew)
	{
	}
}
