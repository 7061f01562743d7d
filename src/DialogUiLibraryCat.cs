/*
 * Detail dialog for the library cat Params.LibraryCatNo. Start spawns the cat model and fills in
 * its name and favourite item. If the cat is still marked New, it removes the slot's New badge. It
 * shows a saved photo from persistent storage when one exists, then marks the cat as viewed. The
 * photo frame opens DialogUiLibraryPicture, which reads the same file. Share sends text, a link
 * and, when present, the photo. The loaded texture is kept in a field so OnDestroy can free it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class DialogUiLibraryCat : MonoBehaviour
{
    GameObject GameObjectCanvas;
    GameObject GameObjectPrefab;
    Image Image;
    GameObject GameObjecRawImage;
    RectTransform RectTransform;
    RawImage RawImage;
    Texture2D Texture2D;

    SoundController SoundController;

    // Use this for initialization
    void Start()
    {
        GameObjectCanvas = GameObject.Find("Canvas");

        // 固定画像ボタン表示用
        Image = GetComponent<Image>();

        // サウンド制御設定
        SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

        // アニメーション再生
        Params.LibraryCatAnimation = true;

        // ネコ生成
        GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Cat/cat_lv" + Params.CatId[Params.LibraryCatNo]));
        // The prefab name is cat_lv followed by the whole CatId string.
        GameObjectPrefab.transform.SetParent(transform.FindChild("Line/Cat").gameObject.transform, false);

        // 多言語対応
        //中国語・台湾語はArialフォントでないと文字化けしてしまう場合があるので、その問題を解決
        if ((Localize.Language == (int)Localize.LanguageType.Cn) || (Localize.Language == (int)Localize.LanguageType.Tw))
        {
            //Arialフォント読み込み
            transform.FindChild("Line/TextName").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Line/TextDetail").gameObject.GetComponent<Text>().font = Localize.FontArial;
        }
        // The CatName table is indexed by library position, not by CatId.
        transform.FindChild("Line/TextName").gameObject.GetComponent<Text>().text = Localize.CatName[Localize.Language, Params.LibraryCatNo];
        // The favourite item comes from the cat id. Its first three characters are parsed as a
        // 1-based item number, so an id beginning "012" names ItemName index 11.
        transform.FindChild("Line/TextDetail").gameObject.GetComponent<Text>().text =
            Localize.FavoriteItem[Localize.Language] + "\n" +
            Localize.ItemName[Localize.Language, int.Parse(Params.CatId[Params.LibraryCatNo].Substring(0,3)) - 1];

        // もし、New表示がONの場合は、OFFにする
        if (Params.LiblaryCatStatus[Params.LibraryCatNo] == Params.LiblaryCatStatusType.New)
        {
            // The status is read here, before SetLiblaryCatStatus at the end of Start sets View,
            // so the badge is removed only on the first opening. Slots are eight per page: cat 9
            // maps to Page01/Button2.
            Destroy(GameObject.Find("UiLibrary").transform.FindChild(string.Format("Scroll View/Scroll Content/Page{0:D2}/Button{1}/New(Clone)", Params.LibraryCatNo / 8, (Params.LibraryCatNo % 8) + 1)).gameObject);
        }

        // 画像制御用
        GameObjecRawImage = transform.FindChild("Line/ButtonPicture").gameObject;
        // Photos are named Cat_<cat>_000.png, so cat 7 reads Cat_007_000.png. The frame below
        // keeps the screen's aspect at height 75; on a 1920×1080 screen its width is about 133.3.
        RectTransform = GameObjecRawImage.GetComponent<RectTransform>();
        RawImage = GameObjecRawImage.GetComponent<RawImage>();

        // ファイルの場所
        string FilePath = Application.persistentDataPath + "/" + string.Format(@"Cat_{0:D3}_{1:D3}.png", Params.LibraryCatNo, 0);

        // Rectサイズ
        RectTransform.sizeDelta = new Vector2((float)Screen.width / (float)Screen.height * 75, 75);

        // ファイルが有るか確認
        if (File.Exists(FilePath))
        {
            // ファイル有り

            // NoPicturesは、非表示にする
            transform.FindChild("Line/NoPictures").gameObject.SetActive(false);

            // ファイルを読み込む
            Texture2D texture = new Texture2D(1, 1);
            // A 1×1 texture is enough to start with, because LoadImage resizes it to the PNG's
            // dimensions.
            texture.LoadImage(File.ReadAllBytes(FilePath));
            // Point filtering scales the photo without smoothing between pixels.
            texture.filterMode = FilterMode.Point;

            // テクスチャをRawImageに張り付け
            RawImage.texture = Texture2D = texture;
        }
        else
        {
            // ファイル無し

            // 写真枠を押せないように。
            GameObjecRawImage.GetComponent<Button>().enabled = false;

            // シェアボタンを非表示にする
            transform.FindChild("Line/ButtonShare").gameObject.SetActive(false);
        }

        // 見終わったのでViewに変える。
        Params.SetLiblaryCatStatus(Params.LibraryCatNo, Params.LiblaryCatStatusType.View);
    }

    // 読み込んだテクスチャはダイアログと一緒に破棄する
    void OnDestroy()
    {
        // The field stays null when no photo was found in Start.
        Destroy(Texture2D);
    }

    /// <summary>
    /// This is only reachable when a photo exists, because Start disables the frame's Button
    /// otherwise. The new dialog is parented to Canvas, where it covers this one.
    /// </summary>
    public void OnClickPicture()
    {
        //ダイアログ生成
        GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/DialogUiLibraryPicture"));
        GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);

        // SE制御
        SoundController.SeClickPlay();
    }

    /// <summary>
    /// The file is checked again here instead of relying on Start. After sharing, an analytics
    /// event is logged with a label built from Params.LevelNo, such as Level3, and a value of 0.
    /// </summary>
    public void OnClickShare()
    {
        // ファイルの位置
        string FilePath = Application.persistentDataPath + "/" + string.Format(@"Cat_{0:D3}_{1:D3}.png", Params.LibraryCatNo, 0);

        if (File.Exists(FilePath))
        {
            //写真、URL、テキストをつけてシェア
            SocialConnector.Share(Localize.SocialText[Localize.Language], Localize.SocialUrl[Localize.Language], FilePath);
        }
        else
        {
            //URL、テキストをつけてシェア
            SocialConnector.Share(Localize.SocialText[Localize.Language], Localize.SocialUrl[Localize.Language]);
        }

        // GoogleAnalytics:イベント送信
        Params.GoogleAnalytics.LogEvent("Android_Share", "Library", string.Format("Level{0}", Params.LevelNo), 0L);

        // SE制御
        SoundController.SeClickPlay();
    }

    /// <summary>
    /// The destroy waits for the shrink's oncomplete, and the backdrop fade runs alongside it.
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

    /// <summary>
    /// Reached through the scale tween's oncomplete; OnDestroy then frees the texture.
    /// </summary>
    void iTweenCallback()
    {
        // 削除
        Destroy(gameObject);
    }
}
