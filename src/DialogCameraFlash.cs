/*
 * Shows a shutter flash. On start the image is forced fully opaque, then iTween fades its alpha
 * from 1 to 0 over one second, and the object destroys itself when the fade ends.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/***
 * シャッター時のフラッシュ表示クラス
 */
public class DialogCameraFlash : MonoBehaviour
{

    private Image Image;

    /***
     * 初期化処理
     */
    void Start ()
    {
        //初期化処理
        Image = GetComponent<Image>();

        //色の初期化
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, 1);

        //アルファ値のアニメーション
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 1f,
            "to", 0f,
            "time", 1f,
            "onupdate", "SetAlpha",
            "oncomplete", "iTweenCallback",
            "oncompletetarget", gameObject
            ));
    }

    /***
     * アルファ値の更新
     * @param float value 値
     */
    private void SetAlpha(float value)
    {
        // iTween calls this by the name given in "onupdate" on each tween step, so renaming it
        // breaks the fade. Only alpha changes; the RGB tint is kept.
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
