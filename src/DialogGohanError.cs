/*
 * Shows a warning dialog with a localized title, a message and a warning sound, and closes it when
 * OK is pressed. Closing shrinks the Line panel to zero with easeInBack while the backdrop alpha
 * fades from 0.375 to 0, both over 0.4 seconds. Only the shrink tween has a completion callback,
 * and that callback clears Params.ItemPutDialog and destroys the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/***
 * ごはんができていない時のウィンドウ表示クラス
 */
public class DialogGohanError : MonoBehaviour
{

    private Image Image;
    private SoundController SoundController;

    /***
     * 初期化処理
     */
    void Start ()
    {
        //初期化処理
        Image = GetComponent<Image>();

        SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

        //もし言語が中国語か台湾語だったら
        if (Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
        {
            transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Line/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
        }

        //テキストの変更
        transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().text = Localize.DialogItemSetErrorTitleText[Localize.Language];
        // The title above reuses DialogItemSetErrorTitleText; only this body string belongs to
        // this dialog.
        transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = Localize.DialogGohanErrorText[Localize.Language];

        // セリフ：警告
        SoundController.SeWarningPlay();
    }

    /***
     * 決定時の処理
     */
    public void OnClickOk()
    {
        //拡大縮小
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

        //アルファ値の増減
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0.375f,
            "to", 0f,
            "time", 0.4f,
            "onupdate", "SetAlpha"
            ));

        // セリフ：決定
        SoundController.SeYesPlay();
    }

    /***
     * アルファ値の設定
     * @param float value 値
     */
    private void SetAlpha(float value)
    {
        // Receives each step of the backdrop fade; the RGB tint is left as it is.
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, value);
    }

    /***
     * iTweenコンポーネントのコールバック
     */
    private void iTweenCallback()
    {
        // The flag is cleared only after the close animation finishes, so it stays set while the
        // panel is still shrinking.
        Params.ItemPutDialog = false;
        Destroy(this.gameObject);
    }
}
