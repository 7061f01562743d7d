/*
 * Builds the cat encyclopedia. On Start, 141 buttons in pages of eight (indices 0 to 140, pages 0
 * to 17) are all hidden, then only pages 0 and 1 are filled and shown. As the paging scroll view
 * changes page, PageChangeCallback keeps a three-page window around the current page active,
 * creating cat prefabs for pages entering it and destroying them for pages leaving it.
 * isClickCancel blocks the back button until the opening mask-out finishes, and again after the
 * first press. A cat click records the cat index and its animation number in Params before opening
 * the detail dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UiLibrary : MonoBehaviour
{
	GameObject GameObjectCanvas;					// Canvasのゲームオブジェクト
	GameObject GameObjectPrefab;					// プレハブのゲームオブジェクト
	GameObject GameObjectButton;					// ゲームオブジェクト
	TransitionScaleMask TransitionScaleMask;		// TransitionScaleMaskスクリプト
	PagingScrollViewController PagingScrollViewController;	// PagingScrollViewMaskスクリプト
	SoundController SoundController;				// SoundControllerスクリプト
	bool isClickCancel;								// 戻るボタンが押下された場合はtrue

	/// <summary>
	/// Indexed by absolute cat number; button i lives at Page{i/8}/Button{i%8+1}, e.g. 20 is
	/// Page02/Button5.
	/// </summary>
	GameObject[] GameObjectButtons = new GameObject[141];	// ゲームオブジェクト
	/// <summary>
	/// Marks buttons that have had their one-time setup in PageChangeCallback; pages 0 and 1 are
	/// set up in Start instead and are never flagged.
	/// </summary>
	bool[] isScrollCheck = new bool[141];					// 表示チェック用

	void Start()
	{
		GameObjectCanvas = GameObject.Find("Canvas");
		TransitionScaleMask = GameObject.Find("CanvasEffectLivrary/UiTransition").GetComponent<TransitionScaleMask>();
		SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();
		SoundController.BgmShopPlay();

		// 中国語・台湾語の場合、ゲームオブジェクトのFontをArialに変更する
		if (Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
		{
			transform.FindChild("Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
		}
		transform.FindChild("Icon/Text").gameObject.GetComponent<Text>().text = Localize.LibraryText[Localize.Language];

		// 解析ツールにログを送信
		Params.GoogleAnalytics.LogScreen("Android_Library");

		Params.DisableNewIconLibrary();

		// Cancel stays blocked from here until MaskOutCallback runs at the end of the opening
		// transition.
		isClickCancel = true;

		// 全てのボタンを非表示にする
		for(int i = 0; i < 141; i++)
		{
			// ゲームオブジェクトを取得する
			GameObjectButtons[i] = transform.FindChild(string.Format("Scroll View/Scroll Content/Page{0:D2}/Button{1}", i / 8, i % 8 + 1)).gameObject;
			GameObjectButtons[i].SetActive(false);
		}

		// 最初のページを表示する(2ページ分表示)
		for(int PageNo = 0; PageNo < 2; PageNo++)
		{
			// ページのボタンを表示する
			for(int i = 0; i < 8; i++)
			{
				if(PageNo * 8 + i >= 141){break;}

				// ゲームオブジェクトを表示する
				GameObjectButtons[PageNo * 8 + i].SetActive(true);
				GameObjectButton = GameObjectButtons[PageNo * 8 + i];

				// ポーズ情報が存在しない場合
				if(Params.LiblaryCatStatus[PageNo * 8 + i] == Params.LiblaryCatStatusType.Non)
				{
					// 色を変更する
					GameObjectButton.transform.FindChild("Back").gameObject.GetComponent<Image>().color = new Color32(217, 217, 217, 255);
					// 不要なオブジェクトを削除する
					Destroy(GameObjectButton.transform.FindChild("TextName").gameObject);
					// Disabling the Button keeps OnClickCat away from entries with no pose data,
					// which get no cat prefab for it to look up.
					GameObjectButton.GetComponent<Button>().enabled = false;
					// 「？」の画像を生成する
					GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Ui/IconQuestion")) as GameObject;
					GameObjectPrefab.transform.SetParent(GameObjectButton.transform, false);
				}
				// ポーズ情報が存在するの場合
				else
				{
					// 各猫アニメーションを停止する為に変更
					Params.LibraryCatAnimation = false;

					// 画像を生成する
					GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Cat/cat_lv" + Params.CatId[PageNo * 8 + i])) as GameObject;
					GameObjectPrefab.transform.SetParent(GameObjectButton.transform.FindChild("Cat").gameObject.transform, false);

					// 中国語・台湾語の場合、ゲームオブジェクトのFontをArialに変更する
					if (Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
					{
						GameObjectButton.transform.FindChild("TextName").gameObject.GetComponent<Text>().font = Localize.FontArial;
					}
					GameObjectButton.transform.FindChild("TextName").gameObject.GetComponent<Text>().text = Localize.CatName[Localize.Language, PageNo * 8 + i];
				}
				// みんなのボタンの番号を変更する
				GameObjectButton.transform.FindChild("TextNo").gameObject.GetComponent<Text>().text = string.Format("No{0}", PageNo * 8 + i + 1);
				if(Params.LiblaryCatStatus[PageNo * 8 + i] == Params.LiblaryCatStatusType.New)
				{
					// 画像を生成する
					GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Ui/New")) as GameObject;
					GameObjectPrefab.transform.SetParent(GameObjectButton.transform, false);
				}
			}
		}

		// エフェクトの初期化処理の実行
		TransitionScaleMask.MaskOutStart(MaskOutCallback);
		// The max page of 17 set below is the last zero-based index: 141 buttons at eight per page
		// give pages 0 to 17, with page 17 holding indices 136 to 140.
		PagingScrollViewController = transform.FindChild("Scroll View").gameObject.GetComponent<PagingScrollViewController>();
		// ページの最大数を設定する
		PagingScrollViewController.SetPageMax(17);
		// ページを表示する
		PagingScrollViewController.ShowPage();
		// ページを変更した時に呼ばれる関数を設定する
		PagingScrollViewController.SetPageChangeCallback(PageChangeCallback);
	}

	// 「ねこちょい事典」キャンセルボタンを押した時の処理
	public void OnClickCancel()
	{
		// Ignores presses during the opening transition and any repeat once the closing one has
		// started.
		if(isClickCancel){return;}
		isClickCancel = true;

		Params.AdMobBannerView.Hide();
		TransitionScaleMask.MaskInStart(MaskInCallback);
		SoundController.SeClickPlay();
		SoundController.SeClosePlay();
	}
	// 「ねこちょい事典」猫ボタンを押した時の処理
	public void OnClickCat(int ButtonNo)
	{
		// Absolute cat index from the visible page, e.g. page 3, button 5 gives 29.
		Params.LibraryCatNo = PagingScrollViewController.GetPage() * 8 + ButtonNo;
		// Chooses the child name inside the cat clone. If the character three from the end of
		// CatId is an underscore, the last two characters are appended to cat, e.g. an id ending
		// _02 looks up cat02; otherwise the child is plain cat. The lookup needs the clicked
		// button's cat clone, which exists while its page is in the active window.
		if(Params.CatId[Params.LibraryCatNo].Substring(Params.CatId[Params.LibraryCatNo].Length - 3, 1) != "_")
		{
			// 参照の為再生するアニメーション番号を取得する
			Params.LibraryCatAnimationNo = transform.FindChild(string.Format("Scroll View/Scroll Content/Page{0:D2}/Button{1}/Cat/cat_lv{2}(Clone)/cat"
                , Params.LibraryCatNo / 8
                , Params.LibraryCatNo % 8 + 1
                , Params.CatId[Params.LibraryCatNo])).gameObject.GetComponent<CatAdjust>().AnamationNo;
		}
		else
		{
			// 参照の為再生するアニメーション番号を取得する
			Params.LibraryCatAnimationNo = transform.FindChild(string.Format("Scroll View/Scroll Content/Page{0:D2}/Button{1}/Cat/cat_lv{2}(Clone)/cat{3}"
                , Params.LibraryCatNo / 8
                , Params.LibraryCatNo % 8 + 1
                , Params.CatId[Params.LibraryCatNo]
                , Params.CatId[Params.LibraryCatNo].Substring(Params.CatId[Params.LibraryCatNo].Length - 2, 2))).gameObject.GetComponent<CatAdjust>().AnamationNo;
		}

		GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Ui/DialogUiLibraryCat")) as GameObject;
		GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
		SoundController.SeClickPlay();
	}
	// マスクイン終了時のコールバック用関数
	public void MaskInCallback()
	{
		SceneManager.LoadScene("Room");
	}
	// マスクアウト終了時のコールバック用関数
	public void MaskOutCallback()
	{
		// Opening transition done: the back button is enabled and the banner shown; OnClickCancel
		// hides it again on leaving.
		isClickCancel = false;
		Params.AdMobBannerView.Show();
	}

	// ページ変更処理が開始された時のコールバック用関数
	void PageChangeCallback(int PageOld, int PageNew)
	{
		// ページを進めた場合
		if(PageOld < PageNew)
		{
			// 表示判定を行う
			int PageCheck = PageNew + 1;
			// Moving forward to PageNew activates PageNew+1 and deactivates PageNew-2, keeping
			// PageNew-1 to PageNew+1 live. For example, going from 3 to 4 shows page 5 (buttons 40
			// to 47) and hides page 2 (16 to 23). Each call shifts the window by one page only.
			if(PageCheck <= PagingScrollViewController.GetPageMax())
			{
				// 次のページのボタンを表示する
				for(int i = 0; i < 8; i++)
				{
					// Only page 17 reaches this, stopping after index 140.
					if(PageCheck * 8 + i >= 141){break;}

					// ゲームオブジェクトを表示する
					GameObjectButtons[PageCheck * 8 + i].SetActive(true);
					GameObjectButton = GameObjectButtons[PageCheck * 8 + i];

					// 初回のみボタンの設定を行う
					if(!isScrollCheck[PageCheck * 8 + i])
					{
						// Labels, grey background, question icon and New badge survive hiding, so
						// they are built once per button. The cat prefab below is recreated every
						// time because hiding destroys it.
						isScrollCheck[PageCheck * 8 + i] = true;

						// ポーズ情報が存在しない場合
						if(Params.LiblaryCatStatus[PageCheck * 8 + i] == Params.LiblaryCatStatusType.Non)
						{
							// 色を変更する
							GameObjectButton.transform.FindChild("Back").gameObject.GetComponent<Image>().color = new Color32(217, 217, 217, 255);
							// 不要なオブジェクトを削除する
							Destroy(GameObjectButton.transform.FindChild("TextName").gameObject);
							GameObjectButton.GetComponent<Button>().enabled = false;
							// 「？」の画像を生成する
							GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Ui/IconQuestion")) as GameObject;
							GameObjectPrefab.transform.SetParent(GameObjectButton.transform, false);
						}
						// ポーズ情報が存在するの場合
						else
						{
							// 中国語・台湾語の場合、ゲームオブジェクトのFontをArialに変更する
							if (Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
							{
								GameObjectButton.transform.FindChild("TextName").gameObject.GetComponent<Text>().font = Localize.FontArial;
							}
							GameObjectButton.transform.FindChild("TextName").gameObject.GetComponent<Text>().text = Localize.CatName[Localize.Language, PageCheck * 8 + i];
						}
						// みんなのボタンの番号を変更する
						GameObjectButton.transform.FindChild("TextNo").gameObject.GetComponent<Text>().text = string.Format("No{0}", PageCheck * 8 + i + 1);
						if(Params.LiblaryCatStatus[PageCheck * 8 + i] == Params.LiblaryCatStatusType.New)
						{
							// 画像を生成する
							GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Ui/New")) as GameObject;
							GameObjectPrefab.transform.SetParent(GameObjectButton.transform, false);
						}
					}

					// ポーズ情報が存在する場合
					if(Params.LiblaryCatStatus[PageCheck * 8 + i] != Params.LiblaryCatStatusType.Non)
					{
						// 各猫アニメーションを停止する為に変更
						Params.LibraryCatAnimation = false;
						// 画像を生成する
						GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Cat/cat_lv" + Params.CatId[PageCheck * 8 + i])) as GameObject;
						GameObjectPrefab.transform.SetParent(GameObjectButton.transform.FindChild("Cat").gameObject.transform, false);
					}
				}
			}
			// 非表示判定を行う
			PageCheck = PageNew - 2;
			if(PageCheck >= 0)
			{
				// 最後のページのボタンを非表示にする
				for(int i = 0; i < 8; i++)
				{
					if(PageCheck * 8 + i >= 141){break;}

					// ゲームオブジェクトを取得する
					GameObjectButton = transform.FindChild(string.Format("Scroll View/Scroll Content/Page{0:D2}/Button{1}", PageCheck, i + 1)).gameObject;
					// ポーズ情報が存在する場合は、猫ゲームオブジェクトを削除する
					if(Params.LiblaryCatStatus[PageCheck * 8 + i] != Params.LiblaryCatStatusType.Non)
					{
						// The clone is found by the name Unity gives an instantiated prefab: the
						// prefab name plus (Clone).
						Destroy(GameObjectButton.transform.FindChild(string.Format("Cat/cat_lv{0:D3}(Clone)", Params.CatId[PageCheck * 8 + i])).gameObject);
					}

					// ゲームオブジェクトを非表示にする
					GameObjectButtons[PageCheck * 8 + i].SetActive(false);
				}
			}
		}
		// ページを戻した場合
		else
		{
			// 表示判定を行う
			int PageCheck = PageNew - 1;
			// Going back mirrors the forward case: PageNew-1 is activated and PageNew+2
			// deactivated. No one-time setup happens here, so this depends on the page having been
			// built when it was first shown.
			if(PageCheck >= 0)
			{
				// 前のページのボタンを表示する
				for(int i = 0; i < 8; i++)
				{
					if(PageCheck * 8 + i >= 141){break;}

					// ゲームオブジェクトを表示する
					GameObjectButtons[PageCheck * 8 + i].SetActive(true);
					GameObjectButton = GameObjectButtons[PageCheck * 8 + i];

					// ポーズ情報が存在する場合
					if(Params.LiblaryCatStatus[PageCheck * 8 + i] != Params.LiblaryCatStatusType.Non)
					{
						// 各猫アニメーションを停止する為に変更
						Params.LibraryCatAnimation = false;
						// 画像を生成する
						GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Cat/cat_lv" + Params.CatId[PageCheck * 8 + i])) as GameObject;
						GameObjectPrefab.transform.SetParent(GameObjectButton.transform.FindChild("Cat").gameObject.transform, false);
					}
				}
			}
			// 非表示判定を行う
			PageCheck = PageNew + 2;
			if(PageCheck <= PagingScrollViewController.GetPageMax())
			{
				// 最後のページのボタンを非表示にする
				for(int i = 0; i < 8; i++)
				{
					if(PageCheck * 8 + i >= 141){break;}

					// ゲームオブジェクトを取得する
					GameObjectButton = transform.FindChild(string.Format("Scroll View/Scroll Content/Page{0:D2}/Button{1}", PageCheck, i + 1)).gameObject;
					// ポーズ情報が存在する場合は、猫ゲームオブジェクトを削除する
					if(Params.LiblaryCatStatus[PageCheck * 8 + i] != Params.LiblaryCatStatusType.Non)
					{
						Destroy(GameObjectButton.transform.FindChild(string.Format("Cat/cat_lv{0:D3}(Clone)", Params.CatId[PageCheck * 8 + i])).gameObject);
					}

					// ゲームオブジェクトを非表示にする
					GameObjectButtons[PageCheck * 8 + i].SetActive(false);
				}
			}
		}
	}
}
