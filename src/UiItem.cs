/*
 * Builds the paged item list: up to 88 slots, 8 per page over 11 pages, with unused buttons and
 * pages destroyed. To limit live item models, only pages 0 and 1 get their models at start.
 * PageChangeCallback then keeps a window around the current page by loading the page beyond the
 * new one and unloading the page two back. Taps open an item dialog, the Gohan button replaces
 * this screen with the Gohan screen, and cancel masks in and returns to Room. Params.isUiItem is
 * set when leaving for Gohan and cleared when leaving for Room; while it is set, Start skips the
 * mask-out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UiItem : MonoBehaviour
{
    GameObject GameObjectCanvas;
    GameObject GameObjectCanvas2;
    GameObject GameObjectPrefab;
    GameObject GameObjectButton;

    /// <summary>
    /// Slot i lives on page i/8 as Button(i%8+1); for example, index 19 is Page02/Button4.
    /// </summary>
    GameObject[] GameObjectButtons = new GameObject[88];

    TransitionScaleMask TransitionScaleMask;
    PagingScrollViewController PagingScrollViewController;

    /// <summary>
    /// Marks slots whose name, number, put icon and New badge have already been filled by
    /// PageChangeCallback. This makes that setup run once per slot, while the item model is
    /// reloaded on each visit.
    /// </summary>
    bool[] isScrollCheck = new bool[88];

    SoundController SoundController;

    void Start ()
    {
        GameObjectCanvas = GameObject.Find("Canvas");
        GameObjectCanvas2 = GameObject.Find("Canvas2");

        TransitionScaleMask = GameObject.Find("CanvasEffectItem/UiTransition").GetComponent<TransitionScaleMask>();

        SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();
        SoundController.BgmShopPlay();

        if(Localize.Language == (int)Localize.LanguageType.Cn ||
            Localize.Language == (int)Localize.LanguageType.Tw)
        {
            transform.FindChild("Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("ButtonGohan/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("IconItem/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
        }

        transform.FindChild("Icon/Text").gameObject.GetComponent<Text>().text = Localize.ItemText[Localize.Language];

        transform.FindChild("ButtonGohan/Text").gameObject.GetComponent<Text>().text = Localize.GohanText[Localize.Language];

        transform.FindChild("IconItem/Text").gameObject.GetComponent<Text>().text = Localize.ItemText[Localize.Language];

        Params.GoogleAnalytics.LogScreen("Android_Item");

        Params.DisableNewIconItem();

        // Every slot starts inactive; the loop below re-enables only the pages that hold items.
        for (int i = 0; i < 88; i++)
        {
            GameObjectButtons[i] = transform.FindChild(string.Format("Scroll View/Scroll Content/Page{0:D2}/Button{1}", (i / 8), ((i % 8) + 1))).gameObject;
            GameObjectButtons[i].SetActive(false);
        }

        // PageMax ends as the index of the last page with at least one item; ItemCount 20 enables
        // pages 0, 1 and 2, giving 2.
        int PageMax = -1;
        for (int j = 0; j < 11; j++)
        {
            if ((j * 8) < Params.ItemCount)
            {
                PageMax++;

                for (int i = 0; i < 8; i++)
                {
                    if ((j * 8) + i >= 88)
                    {
                        break;
                    }

                    // On a page that holds items, every button is activated first, and slots past
                    // ItemCount are destroyed in the else branch.
                    GameObjectButtons[(j * 8) + i].SetActive(true);
                    GameObjectButton = GameObjectButtons[(j * 8) + i];

                    if ((j * 8) + i < Params.ItemCount)
                    {
                        // Only the first two pages get models and labels now; later pages are
                        // filled by PageChangeCallback as the user scrolls toward them.
                        if (j <= 1)
                        {
                            // Prefabs are named by item number plus one in three digits, so item 0
                            // loads item_lv001.
                            GameObjectPrefab = (GameObject)Instantiate(Resources.Load(string.Format("Prefabs/Item/item_lv{0:D3}", Params.ItemNo[(j * 8) + i] + 1)));
                            GameObjectPrefab.transform.SetParent(GameObjectButton.transform.FindChild("Item").gameObject.transform, false);

                            if (Localize.Language == (int)Localize.LanguageType.Cn ||
                                Localize.Language == (int)Localize.LanguageType.Tw)
                            {
                                GameObjectButton.transform.FindChild("TextName").gameObject.GetComponent<Text>().font = Localize.FontArial;
                            }
                            GameObjectButton.transform.FindChild("TextName").gameObject.GetComponent<Text>().text = Localize.ItemName[Localize.Language, Params.ItemNo[(j * 8) + i]];

                            // The put icon is visible by default and is hidden when ItemPut is
                            // false for the slot.
                            if (!Params.ItemPut[(j * 8) + i]) GameObjectButton.transform.FindChild("IconPut").gameObject.SetActive(false);

                            // The number shown is the 1-based slot position, so slot 0 shows No1.
                            GameObjectButton.transform.FindChild("TextNo").gameObject.GetComponent<Text>().text = string.Format("No{0}", ((j * 8) + i + 1));

                            if (Params.ItemNew[(j * 8) + i])
                            {
                                GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/New"));
                                GameObjectPrefab.transform.SetParent(GameObjectButton.transform, false);
                            }
                        }
                    }
                    else
                    {
                        // Slots after the last item are removed rather than hidden; with 20 items,
                        // slots 20 to 23 on page 2 are destroyed.
                        Destroy(GameObjectButton);
                    }

                }
            }
            else
            {
                // Pages with no items are removed from the scroll content entirely.
                Destroy(transform.FindChild(string.Format("Scroll View/Scroll Content/Page{0:D2}", j)).gameObject);
            }
        }

        // With no items the loop leaves PageMax at -1, so it is clamped to 0 before being passed
        // to the scroll view.
        if (PageMax == -1) PageMax = 0;

        PagingScrollViewController = transform.FindChild("Scroll View").gameObject.GetComponent<PagingScrollViewController>();
        PagingScrollViewController.SetPageMax(PageMax);
        PagingScrollViewController.ShowPage();
        PagingScrollViewController.SetPageChangeCallback(PageChangeCallback);

        // The banner is shown only from MaskOutCallback, so when isUiItem is set and the mask-out
        // is skipped, the banner stays as it was.
        if(!Params.isUiItem) TransitionScaleMask.MaskOutStart(MaskOutCallback);

        // With no items the Gohan screen is opened in place of this one, setting isUiItem as
        // OnClickGohan does.
        if (Params.ItemCount == 0)
        {
            GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/UiItemGohan"));
            GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);

            Params.isUiItem = true;
            Destroy(gameObject);
        }
    }

    public void OnClickCancel()
    {
        // The banner is hidden before the mask-in; MaskInCallback then loads Room.
        Params.AdMobBannerView.Hide();

        TransitionScaleMask.MaskInStart(MaskInCallback);

        SoundController.SeClickPlay();
        SoundController.SeClosePlay();
    }

    public void OnClickItem(int ButtonNo)
    {
        // Turns the page-relative button number into a slot index for the dialog; page 2 with
        // ButtonNo 3 gives 19.
        Params.ItemItemNo = PagingScrollViewController.GetPage() * 8 + ButtonNo;

        GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/DialogUiItem"));
        GameObjectPrefab.transform.SetParent(GameObjectCanvas2.transform, false);

        SoundController.SeClickPlay();
    }

    public void OnClickGohan()
    {
        GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/UiItemGohan"));
        GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);

        Params.isUiItem = true;
        // Destroy takes effect at the end of the frame, so the click sound below still plays.
        Destroy(gameObject);

        SoundController.SeClickPlay();
    }

    /// <summary>
    /// Clearing isUiItem makes the next entry into this screen play the mask-out and show the
    /// banner.
    /// </summary>
    public void MaskInCallback()
    {
        Params.isUiItem = false;
        SceneManager.LoadScene("Room");
    }

    public void MaskOutCallback()
    {
        Params.AdMobBannerView.Show();
    }

    /// <summary>
    /// Keeps item models loaded on a sliding window of pages. Moving forward loads PageNew+1 and
    /// unloads PageNew-2, and moving back loads PageNew-1 and unloads PageNew+2. For example,
    /// moving from page 3 to 4 loads page 5 and unloads page 2, leaving pages 3 to 5 loaded.
    /// </summary>
    void PageChangeCallback(int PageOld, int PageNew)
    {
        if (PageOld < PageNew)
        {
            int Next = PageNew + 1;
            // The next page is loaded only if it exists and holds at least one item.
            if(Next <= PagingScrollViewController.GetPageMax() && (Next) * 8 < Params.ItemCount)
            {
                for(int i=0;i<8;i++)
                {
                    // Stops at the last item, so destroyed trailing buttons are never touched.
                    if (Next * 8 + i >= Params.ItemCount)
                    {
                        break;
                    }

                    GameObjectButtons[Next * 8 + i].SetActive(true);

                    GameObjectButton = GameObjectButtons[Next * 8 + i];

                    // Labels survive unloading and are filled only once per slot; only the model
                    // is destroyed when a page leaves the window.
                    if (!isScrollCheck[Next * 8 + i])
                    {
                        isScrollCheck[Next * 8 + i] = true;

                        if (Localize.Language == (int)Localize.LanguageType.Cn ||
                            Localize.Language == (int)Localize.LanguageType.Tw)
                        {
                            GameObjectButton.transform.FindChild("TextName").gameObject.GetComponent<Text>().font = Localize.FontArial;
                        }
                        GameObjectButton.transform.FindChild("TextName").gameObject.GetComponent<Text>().text = Localize.ItemName[Localize.Language, Params.ItemNo[Next * 8 + i]];

                        if (!Params.ItemPut[Next * 8 + i]) GameObjectButton.transform.FindChild("IconPut").gameObject.SetActive(false);

                        GameObjectButton.transform.FindChild("TextNo").gameObject.GetComponent<Text>().text = string.Format("No{0}", ((Next * 8) + i + 1));

                        if (Params.ItemNew[Next * 8 + i])
                        {
                            GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/New"));
                            GameObjectPrefab.transform.SetParent(GameObjectButton.transform, false);
                        }
                    }

                    // The model is instantiated on every forward visit because the unload step
                    // destroys it.
                    GameObjectPrefab = (GameObject)Instantiate(Resources.Load(string.Format("Prefabs/Item/item_lv{0:D3}", Params.ItemNo[Next * 8 + i] + 1)));
                    GameObjectPrefab.transform.SetParent(GameObjectButton.transform.FindChild("Item").gameObject.transform, false);
                }
            }

            // The page two behind the new one falls outside the window.
            int Page = PageNew-2;
            if(Page >= 0 && Page * 8 < Params.ItemCount)
            {
                for (int i = 0; i < 8; i++)
                {
                    if (Page * 8 + i >= Params.ItemCount)
                    {
                        break;
                    }

                    // The button is found by path here rather than through GameObjectButtons.
                    GameObjectButton = transform.FindChild(string.Format("Scroll View/Scroll Content/Page{0:D2}/Button{1}", Page, (i + 1))).gameObject;

                    // The model is found by its instantiated name, item_lvNNN(Clone), and
                    // destroyed; the button itself is then hidden.
                    Destroy(GameObjectButton.transform.FindChild(string.Format("Item/item_lv{0:D3}(Clone)", Params.ItemNo[Page * 8 + i] + 1)).gameObject);

                    GameObjectButtons[Page * 8 + i].SetActive(false);
                }

            }
        }
        else
        {
            // Going back reloads only the model of the page before the new one; its labels are
            // left as they were set earlier.
            int Next = PageNew - 1;
            if (Next >= 0 && Next * 8 < Params.ItemCount)
            {
                for (int i = 0; i < 8; i++)
                {
                    if (Next * 8 + i >= Params.ItemCount)
                    {
                        break;
                    }

                    GameObjectButtons[Next * 8 + i].SetActive(true);

                    GameObjectButton = GameObjectButtons[Next * 8 + i];

                    GameObjectPrefab = (GameObject)Instantiate(Resources.Load(string.Format("Prefabs/Item/item_lv{0:D3}", Params.ItemNo[Next * 8 + i] + 1)));
                    GameObjectPrefab.transform.SetParent(GameObjectButton.transform.FindChild("Item").gameObject.transform, false);
                }
            }

            // The page two ahead of the new one leaves the window and is unloaded the same way.
            int Page = PageNew+2;
            if (Page <= PagingScrollViewController.GetPageMax() && Page * 8 < Params.ItemCount)
            {
                for (int i = 0; i < 8; i++)
                {
                    if (Page * 8 + i >= Params.ItemCount)
                    {
                        break;
                    }

                    GameObjectButton = transform.FindChild(string.Format("Scroll View/Scroll Content/Page{0:D2}/Button{1}", Page, (i + 1))).gameObject;

                    Destroy(GameObjectButton.transform.FindChild(string.Format("Item/item_lv{0:D3}(Clone)", Params.ItemNo[Page * 8 + i] + 1)).gameObject);

                    GameObjectButtons[Page * 8 + i].SetActive(false);
                }

            }
        }
    }
}
