/*
 * Detail dialog for the drawer item in slot Params.ItemItemNo, offering either to place it or to
 * take it back. Start builds the item's model, fills the localized labels and shows only the
 * button that fits Params.ItemPut for that slot. Placing fades the dialog and starts a scene mask;
 * the mask's completion callback records the item and loads RoomItemPut. Taking back opens
 * DialogUiItemPull on Canvas2, which later swaps this dialog's buttons. Cancelling shrinks the
 * dialog and then destroys it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DialogUiItem : MonoBehaviour
{
    /// <summary>
    /// This holds Canvas2, not Canvas. The pull confirmation dialog is parented here.
    /// </summary>
    GameObject GameObjectCanvas;
    GameObject GameObjectPrefab;
    TransitionScaleMask TransitionScaleMask;
    Image Image;
    SoundController SoundController;

    // Use this for initialization
    void Start()
    {
        GameObjectCanvas = GameObject.Find("Canvas2");

        // シーン遷移制御設定
        TransitionScaleMask = GameObject.Find("CanvasEffectItem/UiTransition").GetComponent<TransitionScaleMask>();

        // Image用
        Image = GetComponent<Image>();

        // サウンド制御設定
        SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

        // アイテム生成
        GameObjectPrefab = (GameObject)Instantiate(Resources.Load(string.Format(@"Prefabs/Item/item_lv{0:D3}", Params.ItemNo[Params.ItemItemNo] + 1)));
        // Prefab names use three-digit 1-based numbers, so a stored item number of 4 loads
        // Prefabs/Item/item_lv005. Passing false keeps the model's local layout under Line/Item.
        GameObjectPrefab.transform.SetParent(transform.FindChild("Line/Item").gameObject.transform, false);

        // 多言語対応
        //中国語・台湾語はArialフォントでないと文字化けしてしまう場合があるので、その問題を解決
        if ((Localize.Language == (int)Localize.LanguageType.Cn) || (Localize.Language == (int)Localize.LanguageType.Tw))
        {
            //Arialフォント読み込み
            transform.FindChild("Line/TextName").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Line/ButtonItemPut/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Line/ButtonItemPull/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
        }
        transform.FindChild("Line/TextName").gameObject.GetComponent<Text>().text = Localize.ItemName[Localize.Language, Params.ItemNo[Params.ItemItemNo]];
        transform.FindChild("Line/ButtonItemPut/Text").gameObject.GetComponent<Text>().text = Localize.ItemPutText[Localize.Language];
        transform.FindChild("Line/ButtonItemPull/Text").gameObject.GetComponent<Text>().text = Localize.ItemPullText[Localize.Language];

        // Exactly one button stays visible: an item not yet placed can only be put, and a placed
        // item can only be pulled.
        if (!Params.ItemPut[Params.ItemItemNo])
        {
            transform.FindChild("Line/ButtonItemPull").gameObject.SetActive(false);
        }
        else
        {
            transform.FindChild("Line/ButtonItemPut").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// No oncomplete is set on this shrink, so the dialog is not destroyed here. Control resumes in
    /// MaskInCallback once TransitionScaleMask finishes its mask-in.
    /// </summary>
    public void OnClickItemPut()
    {
        // ダイアログが消えるトゥイーン
        iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.4f, "easetype", "easeInBack"));

        // ダイアログの外側が消えるアニメーション
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
        // Alpha is first forced to 0.375 so the fade always starts from the same value. ValueTo
        // then feeds values from 0.375 down to 0 into SetAlpha over the same 0.4 s as the shrink.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0f, "time", 0.4f, "onupdate", "SetAlpha"));

        // AdMob非表示
        Params.AdMobBannerView.Hide();

        // シーン遷移
        TransitionScaleMask.MaskInStart(new TransitionScaleMask.onComplete(MaskInCallback));

        // SE制御
        SoundController.SeClickPlay();
        SoundController.SeClosePlay();
    }

    /// <summary>
    /// The confirmation dialog opens on top of this one. This dialog stays open and is updated by
    /// DialogUiItemPull if the player confirms.
    /// </summary>
    public void OnClickItemPull()
    {
        // ダイアログ生成
        GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/DialogUiItemPull"));
        GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);

        // SE制御
        SoundController.SeClickPlay();
    }

    /// <summary>
    /// Only the scale tween carries the oncomplete, so the destroy waits for the shrink while the
    /// backdrop fade runs alongside it.
    /// </summary>
    public void OnClickCancel()
    {
        // ダイアログが消えるトゥイーン
        iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));

        // ダイアログの外側が消えるアニメーション
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0f, "time", 0.4f, "onupdate", "SetAlpha"));

        // SE制御
        SoundController.SeClickPlay();
    }

    /// <summary>
    /// iTween calls this on every update through the onupdate name. Only alpha changes; the
    /// colour's RGB values are kept.
    /// </summary>
    void SetAlpha(float value)
    {
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, value);
    }

    void iTweenCallback()
    {
        // 削除
        Destroy(gameObject);
    }

    // ダイアログの外側が消えたコールバック
    public void MaskInCallback()
    {
        // The item's number from Params.ItemNo is stored, not its slot index, and this is set
        // before RoomItemPut is loaded.
        Params.isUiItem = false;
        // 選択したアイテムをスタート画面へのセット
        Params.ItemPutNo = Params.ItemNo[Params.ItemItemNo];
        // アイテムプットシーンへの遷移
        SceneManager.LoadScene("RoomItemPut");
    }
}
