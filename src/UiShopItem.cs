/// <summary>
/// Shows the item shop as a paged scroll view of up to 100 buttons, eight to a page. Start caches
/// every button by index, hides them all and fills pages 0 and 1. PageChangeCallback then keeps a
/// three-page window around the current page: it shows and fills the page that enters the window
/// and hides the page that leaves it. Params.ShopItemStatus decides how each button looks. A press
/// stores page*8 plus the button number in Params.ShopItemNo and opens DialogUiShopItem on Canvas2.
/// </summary>
public class UiShopItem : UnityEngine.MonoBehaviour
{
	private UnityEngine.GameObject GameObjectCanvas;
	private UnityEngine.GameObject GameObjectCanvas2;
	private UnityEngine.GameObject GameObjectPrefab;
	/// <summary>
	/// Button objects indexed by item number, looked up once in Start and reused on later page
	/// changes. Index n sits on page n/8 as Button(n%8+1).
	/// </summary>
	private UnityEngine.GameObject[] GameObjectButtons = new UnityEngine.GameObject[100];
	private UnityEngine.GameObject GameObjectButton;
	PagingScrollViewController PagingScrollViewController;
	SoundController              SoundController;

	/// <summary>
	/// Marks the items whose labels and markers PageChangeCallback has already set up, so returning
	/// to a page does not add a second NEW, coin, sold-out or question icon.
	/// </summary>
	private bool[] isScrollCheck = new bool[100];

	// Use this for initialization
	void Start()
	{
		// Canvasオブジェクトを取得
		GameObjectCanvas = UnityEngine.GameObject.Find("Canvas");
		// Second root canvas. Item dialogs go here, while the back button's UiShop panel goes to
		// Canvas.
		GameObjectCanvas2 = UnityEngine.GameObject.Find("Canvas2");
		// 音の制御オブジェクトを取得
		SoundController = UnityEngine.GameObject.Find("SoundController").GetComponent<SoundController>();

		// ScrollViewを取得
		PagingScrollViewController = transform.FindChild("Scroll View").gameObject.GetComponent<PagingScrollViewController>();

		// 12ページを初期設定とする
		PagingScrollViewController.SetPageMax(12);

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
		Params.DisableNewIconShopItem();

		// 全てのページを隠す
		for (int j = 0; j < 100; j++)
		{
			// Path example: index 21 gives Page02/Button6, because 21/8 = 2 and 21%8 + 1 = 6. All
			// 100 buttons must exist in the hierarchy, or the .gameObject access on a missing
			// child throws.
			GameObjectButtons[j] = transform.FindChild(string.Format("Scroll View/Scroll Content/Page{0:D2}/Button{1}", j / 8, j % 8 + 1)).gameObject;
			GameObjectButtons[j].SetActive(false);
		}

		// アイテム作成
		for (int j = 0; j < 2; j++)
		{
			// Only pages 0 and 1 (indices 0 to 15) are built here. Later pages are filled when
			// PageChangeCallback brings them into the window.
			for (int i = 0; i < 8; i++)
			{
				// Keeps the index below 100, the length of GameObjectButtons.
				if ((j*8+i) >= 100){ break;	}

				// 表示状態にする
				GameObjectButtons[j*8+i].SetActive(true);
				// GameObjectButton is a shared field; each branch below works on the button at
				// index j*8+i.
				GameObjectButton = GameObjectButtons[j*8+i];

				// ステータスで分岐
				if (Params.ShopItemStatus[j*8+i] == Params.ShopItemStatusType.Disable)
				{
					// はずれマーク
					GameObjectButton.transform.FindChild("Back")		   .gameObject.GetComponent<UnityEngine.UI.Image>().color = new UnityEngine.Color(0.8509804f, 0.8509804f, 0.8509804f, 1f);
					// Disabled items lose their name and price labels and have their Button
					// component turned off, so they cannot be clicked. They get a question icon
					// and no item prefab, which is why PageChangeCallback skips Disable items when
					// it loads or destroys item prefabs.
					UnityEngine.Object.Destroy(GameObjectButton.transform.FindChild("TextName")     .gameObject);
					UnityEngine.Object.Destroy(GameObjectButton.transform.FindChild("TextPrice")    .gameObject);
					GameObjectButton.GetComponent<UnityEngine.UI.Button>().enabled = false;
					GameObjectPrefab = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/Ui/IconQuestion")) as UnityEngine.GameObject;
					GameObjectPrefab.transform.SetParent(GameObjectButton.transform, false);
				}
				else if (Params.ShopItemStatus[j*8+i] == Params.ShopItemStatusType.View)
				{
					// アイテム表示
					GameObjectPrefab = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(string.Format("Prefabs/Item/item_lv{0:D3}", (j*8+i+1)))) as UnityEngine.GameObject;
					GameObjectPrefab.transform.SetParent(GameObjectButton.transform.FindChild("Item").gameObject.transform, false);

					if(Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
					{
						// フォント切り替え
						GameObjectButton.transform.FindChild("TextName")	.gameObject.GetComponent<UnityEngine.UI.Text>().font = Localize.FontArial;
					}

					// 項目名、価格表示
					GameObjectButton.transform.FindChild("TextName")  .gameObject.GetComponent<UnityEngine.UI.Text>().text = Localize.ItemName[Localize.Language,j*8+i];
					// The price is the plain number from Params.ItemPrice; the coin icon is added
					// next to it.
					GameObjectButton.transform.FindChild("TextPrice") .gameObject.GetComponent<UnityEngine.UI.Text>().text = string.Format("{0}", Params.ItemPrice[j*8+i]);

					// コインマーク
					GameObjectPrefab = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/Ui/IconCoin")) as UnityEngine.GameObject;
					GameObjectPrefab.transform.SetParent(GameObjectButton.transform, false);
				}
				else if (Params.ShopItemStatus[j*8+i] == Params.ShopItemStatusType.New)
				{
					// アイテム表示
					GameObjectPrefab = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(string.Format("Prefabs/Item/item_lv{0:D3}", (j*8+i+1)))) as UnityEngine.GameObject;
					GameObjectPrefab.transform.SetParent(GameObjectButton.transform.FindChild("Item").gameObject.transform, false);

					if(Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
					{
						// フォント切り替え
						GameObjectButton.transform.FindChild("TextName")	.gameObject.GetComponent<UnityEngine.UI.Text>().font = Localize.FontArial;
					}

					// 項目名、価格表示
					GameObjectButton.transform.FindChild("TextName")  .gameObject.GetComponent<UnityEngine.UI.Text>().text = Localize.ItemName[Localize.Language,j*8+i];
					GameObjectButton.transform.FindChild("TextPrice") .gameObject.GetComponent<UnityEngine.UI.Text>().text = string.Format("{0}", Params.ItemPrice[j*8+i]);

					// newマーク
					GameObjectPrefab = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/Ui/New")) as UnityEngine.GameObject;
					// A New item differs from a View item only by this extra NEW marker, which is
					// added before the coin icon.
					GameObjectPrefab.transform.SetParent(GameObjectButton.transform, false);

					// コインマーク
					GameObjectPrefab = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/Ui/IconCoin")) as UnityEngine.GameObject;
					GameObjectPrefab.transform.SetParent(GameObjectButton.transform, false);
				}
				else
				{
					// アイテム表示
					GameObjectPrefab = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(string.Format("Prefabs/Item/item_lv{0:D3}", (j*8+i+1)))) as UnityEngine.GameObject;
					GameObjectPrefab.transform.SetParent(GameObjectButton.transform.FindChild("Item").gameObject.transform, false);

					if(Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
					{
						// フォント切り替え
						GameObjectButton.transform.FindChild("TextName")	.gameObject.GetComponent<UnityEngine.UI.Text>().font = Localize.FontArial;
					}

					// 項目名
					GameObjectButton.transform.FindChild("TextName")  .gameObject.GetComponent<UnityEngine.UI.Text>().text = Localize.ItemName[Localize.Language,j*8+i];
					// Any status other than Disable, View or New is treated as sold: the price
					// label is removed and a Soldout marker is added.
					UnityEngine.Object.Destroy(GameObjectButton.transform.FindChild("TextPrice")    .gameObject);

					// SOLDマーク
					GameObjectPrefab = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/Ui/Soldout")) as UnityEngine.GameObject;
					GameObjectPrefab.transform.SetParent(GameObjectButton.transform, false);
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
		// Destroy takes effect at the end of the frame, so the click sound below still plays.
		UnityEngine.Object.Destroy(gameObject);

		// 効果音再生
		SoundController.SeClickPlay();
	}

	// --------------------------------------------------------------------
	// OnClickItem
	// 説明：Page01の項目を選択した
	// --------------------------------------------------------------------
	public void OnClickItem(int ButtonNo)
	{
		// The item index combines the scroll view's current page with the button's number. For
		// example, page 2 and ButtonNo 3 give 19.
		Params.ShopItemNo = PagingScrollViewController.GetPage() * 8 + ButtonNo;

		// ダイアログを表示
		GameObjectPrefab = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/Ui/DialogUiShopItem")) as UnityEngine.GameObject;
		// Item dialogs open on Canvas2, whereas back navigation uses Canvas.
		GameObjectPrefab.transform.SetParent(GameObjectCanvas2.transform, false);

		// 効果音再生
		SoundController.SeClickPlay();
	}

	//-------------------------------------------------------
	// PageChangeCallback ページ切替後に呼ばれます
	//-------------------------------------------------------
	void PageChangeCallback(int PageOld, int PageNew)
	{
		// ページ表示／非表示
		if (PageOld < PageNew)
		{
			// 上にスクロールしたとき
			// ページ2つ先が表示対象
			int Page = PageNew+1;
			// Moving forward shows the page after PageNew. For example, going from page 3 to page
			// 4 shows page 5 (indices 40 to 47), and the code further down hides page 2, leaving
			// pages 3 to 5 loaded. When PageNew is 1 or more, this step only ever reaches page 2
			// or later, never the pages 0 and 1 that Start built.
			if(Page <= PagingScrollViewController.GetPageMax())
			{
				for (int i = 0; i < 8; i++){
					// Page 12 holds only indices 96 to 99, so the loop stops after four buttons
					// there.
					if ((Page*8+i) >= 100){ break;	}

					// 表示状態にする
					GameObjectButtons[Page*8+i].SetActive(true);
					GameObjectButton = GameObjectButtons[Page*8+i];

					// Labels, fonts, markers and removed children stay on a button while it is
					// hidden. This setup therefore runs only the first time a page is reached
					// going forward. The item prefab below is created on every visit, because
					// hiding the page destroys it.
					if(!isScrollCheck[Page*8+i])
					{
						isScrollCheck[Page*8+i] = true;

						// ステータスで分岐
						if (Params.ShopItemStatus[Page*8+i] == Params.ShopItemStatusType.Disable)
						{
							// はずれマーク
							GameObjectButton.transform.FindChild("Back")		   .gameObject.GetComponent<UnityEngine.UI.Image>().color = new UnityEngine.Color(0.8509804f, 0.8509804f, 0.8509804f, 1f);
							UnityEngine.Object.Destroy(GameObjectButton.transform.FindChild("TextName")     .gameObject);
							UnityEngine.Object.Destroy(GameObjectButton.transform.FindChild("TextPrice")    .gameObject);
							GameObjectButton.GetComponent<UnityEngine.UI.Button>().enabled = false;
							GameObjectPrefab = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/Ui/IconQuestion")) as UnityEngine.GameObject;
							GameObjectPrefab.transform.SetParent(GameObjectButton.transform, false);
						}
						else if (Params.ShopItemStatus[Page*8+i] == Params.ShopItemStatusType.View)
						{
							if(Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
							{
								// フォント切り替え
								GameObjectButton.transform.FindChild("TextName")	.gameObject.GetComponent<UnityEngine.UI.Text>().font = Localize.FontArial;
							}

							// 項目名、価格表示
							GameObjectButton.transform.FindChild("TextName")  .gameObject.GetComponent<UnityEngine.UI.Text>().text = Localize.ItemName[Localize.Language,Page*8+i];
							GameObjectButton.transform.FindChild("TextPrice") .gameObject.GetComponent<UnityEngine.UI.Text>().text = string.Format("{0}", Params.ItemPrice[Page*8+i]);

							// コインマーク
							GameObjectPrefab = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/Ui/IconCoin")) as UnityEngine.GameObject;
							GameObjectPrefab.transform.SetParent(GameObjectButton.transform, false);
						}
						else if (Params.ShopItemStatus[Page*8+i] == Params.ShopItemStatusType.New)
						{
							if(Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
							{
								// フォント切り替え
								GameObjectButton.transform.FindChild("TextName")	.gameObject.GetComponent<UnityEngine.UI.Text>().font = Localize.FontArial;
							}

							// 項目名、価格表示
							GameObjectButton.transform.FindChild("TextName")  .gameObject.GetComponent<UnityEngine.UI.Text>().text = Localize.ItemName[Localize.Language,Page*8+i];
							GameObjectButton.transform.FindChild("TextPrice") .gameObject.GetComponent<UnityEngine.UI.Text>().text = string.Format("{0}", Params.ItemPrice[Page*8+i]);

							// newマーク
							GameObjectPrefab = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/Ui/New")) as UnityEngine.GameObject;
							GameObjectPrefab.transform.SetParent(GameObjectButton.transform, false);

							// コインマーク
							GameObjectPrefab = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/Ui/IconCoin")) as UnityEngine.GameObject;
							GameObjectPrefab.transform.SetParent(GameObjectButton.transform, false);
						}
						else
						{
							if(Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
							{
								// フォント切り替え
								GameObjectButton.transform.FindChild("TextName")	.gameObject.GetComponent<UnityEngine.UI.Text>().font = Localize.FontArial;
							}

							// 項目名
							GameObjectButton.transform.FindChild("TextName")  .gameObject.GetComponent<UnityEngine.UI.Text>().text = Localize.ItemName[Localize.Language,Page*8+i];
							UnityEngine.Object.Destroy(GameObjectButton.transform.FindChild("TextPrice")    .gameObject);

							// SOLDマーク
							GameObjectPrefab = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/Ui/Soldout")) as UnityEngine.GameObject;
							GameObjectPrefab.transform.SetParent(GameObjectButton.transform, false);
						}
					}

					if (Params.ShopItemStatus[Page*8+i] != Params.ShopItemStatusType.Disable)
					{
						// アイテム表示
						GameObjectPrefab = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(string.Format("Prefabs/Item/item_lv{0:D3}", (Page*8+i+1)))) as UnityEngine.GameObject;
						GameObjectPrefab.transform.SetParent(GameObjectButton.transform.FindChild("Item").gameObject.transform, false);
					}
				}
			}

			// ページ2つ戻り(2ページ前)を隠す
			Page = PageNew - 2;
			// Hides the page two behind the new one, for example page 2 when moving to page 4.
			if(Page >= 0)
			{
				for (int i = 0; i < 8; i++){
					if ((Page*8+i) >= 100){ break;	}
					// The button is found by path rather than from GameObjectButtons; the path
					// names the same object that the array holds for Page*8+i.
					GameObjectButton = transform.FindChild(string.Format("Scroll View/Scroll Content/Page{0:D2}/Button{1}", Page, i + 1)).gameObject;
					// Unity names instantiated copies with a (Clone) suffix, so the prefab made
					// for index n is found as Item/item_lvNNN(Clone), where NNN = n+1. If that
					// child is absent, FindChild returns null and the .gameObject access throws.
					if (Params.ShopItemStatus[Page*8+i] != Params.ShopItemStatusType.Disable)
					{
						// アイテムを破棄
						UnityEngine.Object.Destroy(GameObjectButton.transform.FindChild(string.Format("Item/item_lv{0:D3}(Clone)", (Page*8+i+1))).gameObject);
					}
					// Deactivating the button after its item prefab is destroyed keeps only three
					// pages active.
					GameObjectButtons[Page*8+i].SetActive(false);
				}
			}
		}
		else
		{
			// Moving backward mirrors the forward case: going from page 4 to page 3 shows page 2
			// and hides page 5.
			int Page = PageNew - 1;
			// ページ1つ前を表示
			if(Page >= 0)
			{
				for (int i = 0; i < 8; i++){
					if ((Page*8+i) >= 100){ break;	}

					// 表示状態にする
					GameObjectButtons[Page*8+i].SetActive(true);
					GameObjectButton = GameObjectButtons[Page*8+i];

					// Only the button and its item prefab are restored here. Labels and markers
					// remain as they were when the page was first filled.
					if (Params.ShopItemStatus[Page*8+i] != Params.ShopItemStatusType.Disable)
					{
						// アイテム表示
						GameObjectPrefab = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(string.Format("Prefabs/Item/item_lv{0:D3}", (Page*8+i+1)))) as UnityEngine.GameObject;
						GameObjectPrefab.transform.SetParent(GameObjectButton.transform.FindChild("Item").gameObject.transform, false);
					}
				}
			}

			// ページ2つ戻り(2ページ後)を隠す
			Page = PageNew + 2;
			// Hides the page two ahead, for example page 5 when moving back to page 3. GetPageMax
			// is the upper bound, as in the forward branch.
			if(Page <= PagingScrollViewController.GetPageMax())
			{
				for (int i = 0; i < 8; i++){
					if ((Page*8+i) >= 100){ break;	}
					GameObjectButton = transform.FindChild(string.Format("Scroll View/Scroll Content/Page{0:D2}/Button{1}", Page, i + 1)).gameObject;
					if (Params.ShopItemStatus[Page*8+i] != Params.ShopItemStatusType.Disable)
					{
						// アイテムを破棄
						UnityEngine.Object.Destroy(GameObjectButton.transform.FindChild(string.Format("Item/item_lv{0:D3}(Clone)", (Page*8+i+1))).gameObject);
					}
					// Same deactivation as in the forward hide step.
					GameObjectButtons[Page*8+i].SetActive(false);
				}
			}
		}
	}
}
