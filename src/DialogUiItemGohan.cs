/*
 * Same detail dialog as DialogUiItem, but for the food entry Params.GohanNo[Params.ItemGohanNo],
 * with only a put action and no take-back path. Start loads the model and the localized labels.
 * OnClickItemPut fades the dialog and starts the scene mask; the mask's callback stores the food's
 * item number in Params.ItemPutNo and loads RoomItemPut. OnClickCancel shrinks the dialog, then
 * destroys it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DialogUiItemGohan : MonoBehaviour
{
    GameObject GameObjectPrefab;
    TransitionScaleMask TransitionScaleMask;
    Image Image;
    SoundController SoundController;

    // Use this for initialization
    void Start()
    {
        // シーン遷移制御設定
        TransitionScaleMask = GameObject.Find("CanvasEffectItem/UiTransition").GetComponent<TransitionScaleMask>();

        // Image用
        Image = GetComponent<Image>();

        // サウンド制御設定
        SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

        // アイテム生成
        GameObjectPrefab = (GameObject)Instantiate(Resources.Load(string.Format(@"Prefabs/Item/item_lv{0:D3}", Params.GohanNo[Params.ItemGohanNo] + 1)));
        // The same 1-based naming applies: a GohanNo entry of 0 loads item_lv001. Food entries
        // share the item prefab folder and the ItemName table with ordinary items.
        GameObjectPrefab.transform.SetParent(transform.FindChild("Line/Item").gameObject.transform, false);

        // 多言語対応
        //中国語・台湾語はArialフォントでないと文字化けしてしまう場合があるので、その問題を解決
        if ((Localize.Language == (int)Localize.LanguageType.Cn) || (Localize.Language == (int)Localize.LanguageType.Tw))
        {
            //Arialフォント読み込み
            transform.FindChild("Line/TextName").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Line/ButtonItemPut/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
        }
        transform.FindChild("Line/TextName").gameObject.GetComponent<Text>().text = Localize.ItemName[Localize.Language, Params.GohanNo[Params.ItemGohanNo]];
        transform.FindChild("Line/ButtonItemPut/Text").gameObject.GetComponent<Text>().text = Localize.ItemPutText[Localize.Language];
    }

    /// <summary>
    /// The dialog is left in place here. The scene load in MaskInCallback takes over once the mask
    /// finishes.
    /// </summary>
    public void OnClickItemPut()
    {
        // ダイアログが消えるトゥイーン
        iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.4f, "easetype", "easeInBack"));

        // ダイアログの外側が消えるアニメーション
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
        // The backdrop fades from 0.375 to 0 in step with the 0.4 s shrink.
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
    /// The destroy happens only after the shrink's oncomplete fires.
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
    /// iTween.ValueTo calls this on each update with the current alpha.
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
        // The stored value is the food's item number, not its index in GohanNo.
        Params.isUiItem = false;
        // 選択したアイテムをスタート画面へのセット
        Params.ItemPutNo = Params.GohanNo[Params.ItemGohanNo];
        // アイテムプットシーンへの遷移
        SceneManager.LoadScene("RoomItemPut");
    }
}
