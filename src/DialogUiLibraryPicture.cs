/*
 * Full-size view of the saved photo for cat Params.LibraryCatNo, opened from DialogUiLibraryCat.
 * Start loads Cat_<cat>_000.png from persistent storage into the RawImage child, sized to height
 * 360 at the screen's aspect ratio. Cancelling shrinks that image and fades the backdrop, then
 * destroys the dialog. OnDestroy frees the loaded texture.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
public class DialogUiLibraryPicture : MonoBehaviour
{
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
        Image = GetComponent<Image>();

        // サウンド制御設定
        SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

        // 写真表示用
        GameObjecRawImage = transform.FindChild("RawImage").gameObject;
        RectTransform = GameObjecRawImage.GetComponent<RectTransform>();
        // If the file is missing, the RawImage keeps the prefab's texture and the Texture2D field
        // stays null.
        RawImage = GameObjecRawImage.GetComponent<RawImage>();

        // ファイルの場所
        string FilePath = Application.persistentDataPath + "/" + string.Format(@"Cat_{0:D3}_{1:D3}.png", Params.LibraryCatNo, 0);

        // Rectサイズ
        RectTransform.sizeDelta = new Vector2((float)Screen.width / (float)Screen.height * 360, 360);

        // ファイルが有るか確認
        if (File.Exists(FilePath))
        {
            // ファイル有り

            // ファイルを読み込む
            Texture2D texture = new Texture2D(1, 1);
            texture.LoadImage(File.ReadAllBytes(FilePath));
            // The loading steps match DialogUiLibraryCat: a 1×1 texture is resized by LoadImage
            // and shown without smoothing.
            texture.filterMode = FilterMode.Point;

            // テクスチャをRawImageに張り付け
            RawImage.texture = Texture2D = texture;
        }
    }

    // 読み込んだテクスチャはダイアログと一緒に破棄する
    void OnDestroy()
    {
        Destroy(Texture2D);
    }
    /// <summary>
    /// The RawImage itself is shrunk, because this dialog has no Line container.
    /// </summary>
    public void OnClickCancel()
    {
        // ダイアログが消えるトゥイーン
        iTween.ScaleTo(transform.FindChild("RawImage").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));

        // ダイアログの外側が消えるアニメーション
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 0.375f);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.375f, "to", 0f, "time", 0.4f, "onupdate", "SetAlpha"));

        // SE制御
        SoundController.SeClickPlay();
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
