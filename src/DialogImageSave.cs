/*
 * Shows the photo that was just saved and offers either a tweet or a generic share, chosen by
 * Params.CheckPhotoType(). Start loads the PNG for Params.ColliderCatNo from persistent storage
 * into a RawImage sized to the screen aspect, and the texture is destroyed along with the dialog.
 * A tweet tap locks the dialog until TwitterCallback runs. That callback opens the present dialog
 * on success and plays the close animation in every case. Share does not close the dialog. Cancel
 * closes it unless a tweet is pending. After closing, iTweenCallback notifies UiRoomCamera and
 * destroys the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;
using UnityTweetSharer;

/***
 * 画像が保存された時の表示クラス
 */
public class DialogImageSave : MonoBehaviour
{
    /// <summary>
    /// Parent for the present dialog that is created after a successful tweet.
    /// </summary>
    private GameObject GameObjectCanvas;
    private GameObject GameObjectPrefab;
    private GameObject GameObjecRawImage;
    private Image Image;
    private SoundController SoundController;
    private RectTransform RectTransform;
    private RawImage RawImage;
    /// <summary>
    /// Holds the texture created at runtime so OnDestroy can release it.
    /// </summary>
    private Texture2D Texture2D;

    /// <summary>
    /// Set when a tweet starts. While it is true, both tweet and cancel taps are ignored. Only
    /// Start resets it, so after a tweet the dialog closes only through TwitterCallback.
    /// </summary>
    private bool IsTwitter;

    /***
     * 初期化処理
     */
    void Start ()
    {
        //初期化処理
        GameObjectCanvas = GameObject.Find("Canvas");
        Image = GetComponent<Image>();

        SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

        GameObjecRawImage = transform.FindChild("Line/RawImage").gameObject;
        // Height is fixed at 160 and width follows the screen aspect; for example, 1920x1080 gives
        // about 284.4 by 160.
        RectTransform = GameObjecRawImage.GetComponent<RectTransform>();
        RawImage = GameObjecRawImage.GetComponent<RawImage>();

        //撮影した画像のパス
        string filePath = Application.persistentDataPath + "/" + string.Format("Cat_{0:D3}_{1:D3}.png", Params.ColliderCatNo, 0);

        //大きさの設定
        RectTransform.sizeDelta = new Vector2((float)Screen.width / (float)Screen.height * 160, 160);

        //テクスチャに指定したファイルの画像を読み込む
        var texture = new Texture2D(1, 1);
        // Both numbers in the file name are padded to three digits, so cat 7 gives
        // Cat_007_000.png. LoadImage resizes the 1x1 placeholder to the PNG's real size.
        // ReadAllBytes throws if the file is missing; the click handlers check File.Exists
        // instead.
        texture.LoadImage(File.ReadAllBytes(filePath));
        // Point filtering keeps the pixels sharp when the photo is scaled.
        texture.filterMode = FilterMode.Point;

        RawImage.texture = Texture2D = texture;

        //もし言語が中国語か台湾語だったら
        if (Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
        {
            transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Line/TextTwitter").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Line/TextShare").gameObject.GetComponent<Text>().font = Localize.FontArial;
        }

        //テキストの変更
        transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().text = Localize.DialogImageSaveText[Localize.Language];

        // Only one action is shown: the tweet button when CheckPhotoType returns Twitter, and the
        // share button for any other type.
        if (Params.CheckPhotoType() == Params.PresentType.Twitter)
        {
            transform.FindChild("Line/ButtonShare").gameObject.SetActive(false);
            transform.FindChild("Line/TextShare").gameObject.SetActive(false);
            transform.FindChild("Line/TextTwitter").gameObject.GetComponent<Text>().text = Localize.DialogPresentTextTwitter[Localize.Language];
        }
        else
        {
            transform.FindChild("Line/ButtonTwitter").gameObject.SetActive(false);
            transform.FindChild("Line/TextTwitter").gameObject.SetActive(false);
            transform.FindChild("Line/TextShare").gameObject.GetComponent<Text>().text = Localize.DialogImageSaveTextOsusume[Localize.Language];
        }

        IsTwitter = false;
    }

    /***
     * 読み込んだテクスチャはダイアログと一緒に破棄する
     */
    void OnDestroy()
    {
        // A texture made with new Texture2D is not freed when the GameObject goes away, so the
        // dialog destroys it explicitly.
        Destroy(Texture2D);
    }

    /***
     * Twitterを押した時の処理
     */
    public void OnClickTwitter()
    {
        //Twitterを起動中は無効
        if (IsTwitter == true)
            return;

        // The flag is set before the tweet call so repeated taps cannot start a second tweet. If
        // the photo file is missing, the tweet is sent without an image.
        IsTwitter = true;

        //撮影した画像のパス
        string filePath = Application.persistentDataPath + "/" + string.Format("Cat_{0:D3}_{1:D3}.png", Params.ColliderCatNo, 0);

        //画像ファイルの存在を確認
        if (File.Exists(filePath))
            TweetSharer.Instance.Tweet(Localize.SocialText[Localize.Language], TwitterCallback, Localize.SocialUrl[Localize.Language], filePath);
        else
            TweetSharer.Instance.Tweet(Localize.SocialText[Localize.Language], TwitterCallback, Localize.SocialUrl[Localize.Language], null);

        // AnalyticsTag
        Params.GoogleAnalytics.LogEvent("Android_Tweet", "Camera", string.Format("Level{0}", Params.LevelNo), 0);

        //SE：クリック
        SoundController.SeClickPlay();
    }



    /***
     * Twitterのコールバック
     */
    public void TwitterCallback(TweetResult result)
    {
        // The close animation runs for every result. Only Done stores the current date in
        // PlayerPrefs as a yyyyMMdd string, sets PresentConfirmType and opens the DialogPresentGet
        // prefab.
        switch(result)
        {
            //ツイートした時
            case TweetResult.Done:

                        //日付をセット
                        PlayerPrefs.SetString("TwitterDate", System.DateTime.Now.ToString("yyyyMMdd"));

                        Params.PresentConfirmType = Params.PresentType.Twitter;


                        //インスタンシエイト
                        GameObjectPrefab = Instantiate((GameObject)Resources.Load("Prefabs/Ui/DialogPresentGet"));

                        //各コンポーネント処理
                        GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
                // The prefab was parented with worldPositionStays false, so it keeps its own local
                // layout under the Canvas.
                break;

            //そのた
            default:
                // Any other result creates nothing but still falls through to the close animation
                // below.
                break;
        }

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
    }

    /***
    * シェアした時の処理
    */
    public void OnClickShare()
    {
        //撮影した画像のパス
        string filePath = Application.persistentDataPath + "/" + string.Format("Cat_{0:D3}_{1:D3}.png", Params.ColliderCatNo, 0);

        //画像ファイルの存在を確認
        if (File.Exists(filePath))
            SocialConnector.Share(Localize.SocialText[Localize.Language], Localize.SocialUrl[Localize.Language], filePath);
        else
            SocialConnector.Share(Localize.SocialText[Localize.Language], Localize.SocialUrl[Localize.Language]);

        // AnalyticsTag
        Params.GoogleAnalytics.LogEvent("Android_Share", "Camera", string.Format("Level{0}", Params.LevelNo), 0);

        //SE：クリック
        SoundController.SeClickPlay();
    }

    /***
     * キャンセル時の処理
     */
    public void OnClickCancel()
    {
        //Twitterを起動中は無効
        if (IsTwitter == true)
            return;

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

        //SE：クリック
        SoundController.SeClickPlay();
    }

    /***
     * アルファ値の設定
     * @param float value 値
     */
    private void SetAlpha(float value)
    {
        // Receives each step of the backdrop fade from 0.375 to 0.
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, value);
    }

    /***
     * iTweenコンポーネントのコールバック
     */
    private void iTweenCallback()
    {
        // The camera UI must exist under the name UiRoomCamera(Clone). It is told to return before
        // this dialog is destroyed.
        GameObject.Find("UiRoomCamera(Clone)").GetComponent<UiRoomCamera>().ImageSaveReturn();

        Destroy(this.gameObject);
    }
}
