/*
 * Builds the ticket shop panel. Start caches the scene's Canvas and SoundController, switches the
 * label fonts for Chinese languages, and fills four buttons' name and price texts from the
 * Localize and Params tables. Cancel swaps this panel for the UiShop prefab under the same Canvas.
 * A ticket button stores its number in Params.ShopTicketNo and opens the DialogUiShopTicket prefab
 * on top, leaving this panel in place. Both click handlers rely on Start having run first, because
 * they use the cached Canvas and SoundController.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiShopTicket : MonoBehaviour
{
    GameObject GameObjectCanvas; //親のCanvas
    GameObject GameObjectPrefab; //生成するPrefab
    private SoundController SoundController; //サウンドのスクリプト

    // Use this for initialization
    void Start()
    {
        // GameObject.Find only returns an active object. If no Canvas is found, the later
        // SetParent calls fail on a null reference.
        GameObjectCanvas = GameObject.Find("Canvas");

        // A missing SoundController object makes Start throw here, and the remaining labels are
        // then never filled.
        this.SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

        //言語によるフォント変更
        if (Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
        {
            // Chinese and Taiwanese labels switch to Arial. All nine text labels change together.
            transform.FindChild("Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Page/Button1/TextName").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Page/Button2/TextName").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Page/Button3/TextName").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Page/Button4/TextName").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Page/Button1/TextPrice").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Page/Button2/TextPrice").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Page/Button3/TextPrice").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Page/Button4/TextPrice").gameObject.GetComponent<Text>().font = Localize.FontArial;
        }

        //文言表示
        transform.FindChild("Icon/Text").gameObject.GetComponent<Text>().text = Localize.ShopText[Localize.Language];
        // The localized format receives each button's multiplier as its argument. Button1 to
        // Button4 read indices 0 to 3, so TicketBuyMultiply needs at least four entries.
        transform.FindChild("Page/Button1/TextName").gameObject.GetComponent<Text>().text = string.Format(Localize.TicketCountName[Localize.Language], Params.TicketBuyMultiply[0]);
        transform.FindChild("Page/Button2/TextName").gameObject.GetComponent<Text>().text = string.Format(Localize.TicketCountName[Localize.Language], Params.TicketBuyMultiply[1]);
        transform.FindChild("Page/Button3/TextName").gameObject.GetComponent<Text>().text = string.Format(Localize.TicketCountName[Localize.Language], Params.TicketBuyMultiply[2]);
        transform.FindChild("Page/Button4/TextName").gameObject.GetComponent<Text>().text = string.Format(Localize.TicketCountName[Localize.Language], Params.TicketBuyMultiply[3]);
        // Each price is the current level's coin value times that button's price factor. For
        // example, a coin value of 100 and a factor of 3 shows "300". The prices are computed once
        // in Start, so a level change made while the panel is open is not shown.
        transform.FindChild("Page/Button1/TextPrice").gameObject.GetComponent<Text>().text = string.Format("{0}", Params.LevelCoin[Params.LevelNo] * Params.TicketBuyPrice[0]);
        transform.FindChild("Page/Button2/TextPrice").gameObject.GetComponent<Text>().text = string.Format("{0}", Params.LevelCoin[Params.LevelNo] * Params.TicketBuyPrice[1]);
        transform.FindChild("Page/Button3/TextPrice").gameObject.GetComponent<Text>().text = string.Format("{0}", Params.LevelCoin[Params.LevelNo] * Params.TicketBuyPrice[2]);
        transform.FindChild("Page/Button4/TextPrice").gameObject.GetComponent<Text>().text = string.Format("{0}", Params.LevelCoin[Params.LevelNo] * Params.TicketBuyPrice[3]);
    }

    /// <summary>
    /// キャンセルボタンタップ
    /// </summary>
    public void OnClickCancel()
    {
        // Passing false to SetParent keeps the prefab's own RectTransform layout relative to the
        // Canvas.
        GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/UiShop"));
        GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);

        // Destroy takes effect at the end of the frame, so the click sound below still plays.
        Destroy(gameObject);
        this.SoundController.SeClickPlay();
    }

    /// <summary>
    /// チケットボタンタップ
    /// </summary>
    public void OnClickTicket(int ButtonNo)
    {
        // The button number is written before the dialog is created, so the dialog can read the
        // chosen ticket from Params.
        Params.ShopTicketNo = ButtonNo;
        GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/DialogUiShopTicket"));
        GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
        this.SoundController.SeClickPlay();
    }
}
