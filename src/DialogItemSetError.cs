/*
 * Shows a confirmation dialog with a warning sound and offers Enter or Cancel. Cancel closes like
 * the other dialogs: the Line panel shrinks, the backdrop fades from 0.375 to 0, and the shrink's
 * completion clears Params.ItemPutDialog and destroys the dialog. Enter runs the same shrink and
 * fade without a completion callback. It then calls Params.CalkItemPut, plays click and close
 * sounds, and starts the TransitionScaleMask in-transition, whose end loads the Room scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/***
 * ロケット画像アイテムが配置された時に、クリア可能か表示するウィンドウ表示クラス
 */
public class DialogItemSetError : MonoBehaviour
{
    private Image Image;
    /// <summary>
    /// Found under CanvasEffectRoomItemPut/UiTransition at start; that path must exist in the scene
    /// or Start throws.
    /// </summary>
    private TransitionScaleMask TransitionScaleMask;
    private SoundController SoundController;

    /***
     * 初期化処理
     */
    void Start ()
    {
        //初期化処理
        Image = GetComponent<Image>();

        //取得処理
        TransitionScaleMask = GameObject.Find("CanvasEffectRoomItemPut/UiTransition").GetComponent<TransitionScaleMask>();
        SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

        //もし言語が中国語か台湾語だったら
        if (Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
        {
            transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Line/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
        }

        //テキストの変更
        transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().text = Localize.DialogItemSetErrorTitleText[Localize.Language];
        // Body text for this dialog; the title reuses the shared item-set error title.
        transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = Localize.DialogItemSetErrorMessageText[Localize.Language];

        // セリフ：警告
        SoundController.SeWarningPlay();
    }






    /***
     * 決定した時の処理
     */
    public void OnClickEnter()
    {
        //Scale
        iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash(
            "x", 0f,
            "y", 0f,
            "z", 0f,
            "time", 0.4f,
            "easetype", "easeInBack"
          ));

        // Alpha
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);

        // Alpha
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0.375f,
            "to", 0f,
            "time", 0.4f,
            "onupdate", "SetAlpha"
            ));

        //クリア条件のフラグ切替
        Params.CalkItemPut();

        // 画面トランジション開始
        TransitionScaleMask.MaskInStart(MaskInCallback);

        // セリフ：クリック
        SoundController.SeClickPlay();

        // セリフ：クローズ
        SoundController.SeClosePlay();
    }

    /***
     * キャンセル時の処理
     */
    public void OnClickCancel()
    {
        //Scale
        iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash(
            "x", 0f,
            "y", 0f,
            "z", 0f,
            "time", 0.4f,
            "easetype", "easeInBack",
            "oncomplete", "iTweenCallback",
            "oncompletetarget", gameObject
            ));

        //色の初期化
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);

        // Alpha
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0.375f,
            "to", 0f,
            "time", 0.4f,
            "onupdate", "SetAlpha"
            ));

        // セリフ：ノー
        SoundController.SeNoPlay();
    }

    /***
     * アルファ値の設定
     * @param float value 値
     */
    private void SetAlpha(float value)
    {
        // Receives each alpha step from both the Enter fade and the Cancel fade.
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, value);
    }

    /***
     * アニメーションが終了した時
     */
    private void iTweenCallback()
    {
        // Reached only from the Cancel path, because the Enter shrink sets no completion callback.
        Params.ItemPutDialog = false;
        Destroy(this.gameObject);
    }


    /***
     * フェードアウトのコールバック
     */
    public void MaskInCallback()
    {
        // Invoked by TransitionScaleMask once its in-animation has finished, so the Room scene
        // loads only after the transition has played.
        SceneManager.LoadScene("Room");
    }
}
