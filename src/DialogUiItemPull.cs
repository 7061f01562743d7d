/*
 * Confirmation dialog for taking a placed item back into the drawer. Start fills the localized
 * title, message and yes/no labels. Yes calls Params.CalkItemPull for slot Params.ItemItemNo,
 * hides that slot's placed marker in the drawer list and flips the buttons on the open
 * DialogUiItem so it offers put again. Both answers shrink and fade this dialog, then destroy it
 * when the shrink ends.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DialogUiItemPull : MonoBehaviour
{

    GameObject GameObjectPrefab;
    Image Image;
    SoundController SoundController;

    // Use this for initialization
    void Start()
    {
        // Image用
        Image = GetComponent<Image>();

        // サウンド制御設定
        SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

        // 多言語対応
        //中国語・台湾語はArialフォントでないと文字化けしてしまう場合があるので、その問題を解決
        if ((Localize.Language == (int)Localize.LanguageType.Cn) || (Localize.Language == (int)Localize.LanguageType.Tw))
        {
            //Arialフォント読み込み
            transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Line/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Line/ButtonYes/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Line/ButtonNo/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
        }
        transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().text = Localize.DialogUiItemPullTitleText[Localize.Language];
        transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = Localize.DialogUiItemPullMessageText[Localize.Language];
        transform.FindChild("Line/ButtonYes/Text").gameObject.GetComponent<Text>().text = Localize.YesText[Localize.Language];
        transform.FindChild("Line/ButtonNo/Text").gameObject.GetComponent<Text>().text = Localize.NoText[Localize.Language];
    }

    /// <summary>
    /// This relies on a DialogUiItem(Clone) still being open beneath, because its buttons are
    /// toggled by name further down.
    /// </summary>
    public void OnClickYes()
    {
        // ダイアログが消えるトゥイーン
        iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));

        // ダイアログの外側が消えるアニメーション
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0f, "time", 0.4f, "onupdate", "SetAlpha"));

        // アイテムを戻す
        Params.CalkItemPull(Params.ItemItemNo);

        // 引き出し画面内の設定を変更する
        GameObjectPrefab = GameObject.Find("UiItem");
        // The drawer may be a scene object named UiItem or a spawned copy named UiItem(Clone), so
        // the plain name is tried first.
        if (GameObjectPrefab == null)
        {
            GameObjectPrefab = GameObject.Find("UiItem(Clone)");
        }
        // Slots are laid out eight per page with 1-based button names. Slot 13 gives
        // Page01/Button6, and slot 7 gives Page00/Button8.
        GameObjectPrefab.transform.FindChild(string.Format("Scroll View/Scroll Content/Page{0:D2}/Button{1}/IconPut", Params.ItemItemNo / 8, (Params.ItemItemNo % 8) + 1)).gameObject.SetActive(false);

        // item_act_pullのボタン配置を逆に戻す
        GameObject.Find("DialogUiItem(Clone)").transform.FindChild("Line/ButtonItemPull").gameObject.SetActive(false);
        // This matches what DialogUiItem.Start shows for an item that is not yet placed.
        GameObject.Find("DialogUiItem(Clone)").transform.FindChild("Line/ButtonItemPut").gameObject.SetActive(true);

        // SE制御
        SoundController.SeYesPlay();
    }

    /// <summary>
    /// No item state changes here; only this dialog closes.
    /// </summary>
    public void OnClickNo()
    {
        // ダイアログが消えるトゥイーン
        iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));

        // ダイアログの外側が消えるアニメーション
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0f, "time", 0.4f, "onupdate", "SetAlpha"));

        // SE制御
        SoundController.SeNoPlay();
    }
    /// <summary>
    /// iTween.ValueTo calls this on each update to fade the backdrop.
    /// </summary>
    void SetAlpha(float value)
    {
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, value);
    }

    /// <summary>
    /// Reached through the scale tween's oncomplete.
    /// </summary>
    void iTweenCallback()
    {
        // 削除
        Destroy(gameObject);
    }
}
