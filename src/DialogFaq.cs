/*
 * Runs a FAQ dialog. Start fills the text for the current language, and OnClickCancel closes the
 * dialog. Closing shrinks the Line panel to zero while the backdrop fades from alpha 0.375 to 0,
 * both over 0.4 seconds. Only the panel tween's completion destroys the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/***
 * Faqウィンドウ表示クラス
 */
public class DialogFaq : MonoBehaviour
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

        // Assumes a scene object named SoundController exists, because GameObject.Find returns
        // null when none does and the GetComponent call would then throw.
        SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

        //もし言語が中国語か台湾語だったら
        if (Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
        {
            // Chinese and Taiwanese switch the text to the Arial font. Localize.Language is an
            // index into per-language string arrays such as FaqText.
            transform.FindChild("Line/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
        }

        //テキストの変更
        transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = Localize.FaqText[Localize.Language];
    }

    /***
     * キャンセル時の処理
     */
    public void OnClickCancel()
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

        // セリフ：クリック
        SoundController.SeClickPlay();
    }

    /***
     * アルファ値の設定
     * @param float value 値
     */
    private void SetAlpha(float value)
    {
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, value);
    }

    /***
     * iTweenコンポーネントのコールバック
     */
    private void iTweenCallback()
    {
        Destroy(this.gameObject);
    }
}
