/*
 * Builds the food-item picker on Start. It localizes the labels, fills up to two pages of eight
 * buttons from the Params food lists (capped at twelve entries), and removes unused buttons or an
 * empty second page. The last page index then goes to the paging scroll view. A food button stores
 * the chosen absolute index in Params.ItemGohanNo and opens a dialog, the item button swaps this
 * panel for the item panel, and cancel starts a mask-in transition whose callback returns to the
 * Room scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UiItemGohan : MonoBehaviour
{
	GameObject GameObjectCanvas;					// Canvasのゲームオブジェクト
	GameObject GameObjectPrefab;					// プレハブのゲームオブジェクト
	GameObject GameObjectButton;					// ゲームオブジェクト
	TransitionScaleMask TransitionScaleMask;		// TransitionScaleMaskスクリプト
	PagingScrollViewController PagingScrollViewController;	// PagingScrollViewMaskスクリプト
	SoundController SoundController;				// SoundControllerスクリプト

	void Start()
	{
		GameObjectCanvas = GameObject.Find("Canvas");
		TransitionScaleMask = GameObject.Find("CanvasEffectItem/UiTransition").GetComponent<TransitionScaleMask>();
		SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

		// 中国語・台湾語の場合、ゲームオブジェクトのFontをArialに変更する
		if (Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
		{
			transform.FindChild("Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
			transform.FindChild("ButtonItem/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
			transform.FindChild("IconGohan/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
		}
		transform.FindChild("Icon/Text").gameObject.GetComponent<Text>().text = Localize.ItemText[Localize.Language];
		transform.FindChild("ButtonItem/Text").gameObject.GetComponent<Text>().text = Localize.ItemText[Localize.Language];
		transform.FindChild("IconGohan/Text").gameObject.GetComponent<Text>().text = Localize.GohanText[Localize.Language];

		// 解析ツールにログを送信
		Params.GoogleAnalytics.LogScreen("Android_ItemGohan");

		// PageMax starts at -1 and counts pages holding at least one item, so it ends as a
		// zero-based last-page index; e.g. GohanCount 10 fills pages 0 and 1 for PageMax 1, while
		// GohanCount 5 leaves it 0 and page 1 is destroyed.
		int PageMax = -1;

		for(int i = 0; i < 2; i++)
		{
			if(i * 8 < Params.GohanCount)
			{
				PageMax++;
				for(int j = 0; j < 8; j++)
				{
					// Entries stop at absolute index 12, so page 1 only uses Button1 to Button4;
					// with GohanCount 10, indices 8 and 9 are filled, 10 and 11 are destroyed and
					// the loop breaks at 12.
					if(i * 8 + j >= 12){break;}

					GameObjectButton = transform.FindChild(string.Format("Scroll View/Scroll Content/Page{0:D2}/Button{1}", i, j + 1)).gameObject;
					if(i * 8 + j < Params.GohanCount)
					{
						// The prefab name is the one-based item number padded to three digits,
						// e.g. GohanNo 4 loads Prefabs/Item/item_lv005.
						GameObjectPrefab = Instantiate(Resources.Load(string.Format("Prefabs/Item/item_lv{0:D3}", Params.GohanNo[i * 8 + j] + 1))) as GameObject;
						GameObjectPrefab.transform.SetParent(GameObjectButton.transform.FindChild("Item").gameObject.transform, false);
					
						// 中国語・台湾語の場合、ゲームオブジェクトのFontをArialに変更する
						if (Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
						{
							GameObjectButton.transform.FindChild("TextName").gameObject.GetComponent<Text>().font = Localize.FontArial;
						}
						GameObjectButton.transform.FindChild("TextName").gameObject.GetComponent<Text>().text = Localize.ItemName[Localize.Language, Params.GohanNo[i * 8 + j]];
						// A put count of zero hides the badge; otherwise it reads x plus the
						// count, e.g. x3.
						if(Params.GohanPutCount[i * 8 + j] == 0)
						{
							GameObjectButton.transform.FindChild("IconPut").gameObject.SetActive(false);
						}
						else
						{
							 GameObjectButton.transform.FindChild("IconPut/TextNo").gameObject.GetComponent<Text>().text = string.Format("x{0}", Params.GohanPutCount[i * 8 + j]);
						}
						GameObjectButton.transform.FindChild("TextNo").gameObject.GetComponent<Text>().text = string.Format("No{0}", i * 8 + j + 1);
						if(!Params.GohanNew[i * 8 + j])
						{
							Destroy(GameObjectButton.transform.FindChild("New").gameObject);
						}
					}
					else
					{
						Destroy(GameObjectButton);
					}
				}
			}
			else
			{
				Destroy(transform.FindChild(string.Format("Scroll View/Scroll Content/Page{0:D2}", i)).gameObject);
			}
		}
		// With no food at all PageMax never leaves -1, so it is clamped to 0 for the scroll view.
		if(PageMax == -1){PageMax = 0;}

		PagingScrollViewController = transform.FindChild("Scroll View").gameObject.GetComponent<PagingScrollViewController>();
		PagingScrollViewController.SetPageMax(PageMax);
		PagingScrollViewController.ShowPage();
		PagingScrollViewController.SetPageChangeCallback(PageChangeCallback);

		// アイテム所持数が0の場合はボタンを非表示にする
		if(Params.ItemCount == 0)
		{
			transform.FindChild("ButtonItem").gameObject.SetActive(false);
		}
	}

	// 「ごはん」キャンセルボタンを押した時の処理
	public void OnClickCancel()
	{
		if(Params.Tutorial != Params.TutorialType.Finish){return;}		// チュートリアル中は戻れない

		Params.AdMobBannerView.Hide();
		TransitionScaleMask.MaskInStart(MaskInCallback);
		SoundController.SeClickPlay();
		SoundController.SeClosePlay();
	}
	// 「ごはん」アイテムボタンを押した時の処理
	public void OnClickGohan(int ButtonNo)
	{
		// Unlike cancel and item, this click is not blocked during the tutorial; it moves the
		// tutorial to CatWaitMessage and still opens the dialog.
		if(Params.Tutorial != Params.TutorialType.Finish)
		{
			Params.SetTutorial(Params.TutorialType.CatWaitMessage);
		}

		// Absolute index read by the dialog: current page times eight plus the button number, e.g.
		// page 1, button 2 gives 10.
		Params.ItemGohanNo = PagingScrollViewController.GetPage() * 8 + ButtonNo;
		GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Ui/DialogUiItemGohan")) as GameObject;
		GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
		SoundController.SeClickPlay();
	}
	// 「アイテム」ボタンを押した時の処理
	public void OnClickItem()
	{
		if(Params.Tutorial != Params.TutorialType.Finish){return;}		// チュートリアル中は戻れない

		GameObjectPrefab = Instantiate(Resources.Load("Prefabs/Ui/UiItem")) as GameObject;
		GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
		// Set when switching to the item panel; MaskInCallback clears it again before loading
		// Room.
		Params.isUiItem = true;
		// Destroy is deferred to the end of the frame, so the click sound below still plays.
		Destroy(gameObject);
		SoundController.SeClickPlay();
	}
	// マスクイン終了時のコールバック用関数
	public void MaskInCallback()
	{
		Params.isUiItem = false;
		SceneManager.LoadScene("Room");
	}
	// マスクアウト終了時のコールバック用関数
	public void MaskOutCallback()
	{
	}

	// ページ変更処理が開始された時のコールバック用関数
	void PageChangeCallback(int PageOld, int PageNew)
	{
	}
}
