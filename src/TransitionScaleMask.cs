/*
 * Runs a full-screen transition by animating the uvRect of a RawImage. MaskInStart grows the rect
 * from 0.5 to 150 and MaskOutStart shrinks it back, with each step driven from Update by
 * MaskStatus. The rect stays centred on the middle of the texture. Only one transition runs at a
 * time, and its stored callback fires once when the run ends. Awake hides the image, the logo and
 * the second child image and localizes the logo, so it must run before either start method.
 */
using UnityEngine;
using UnityEngine.UI;

/***
 * 丸くスケールするマスク処理
 */
public class TransitionScaleMask : MonoBehaviour
{
    /// <summary>
    /// True while a transition runs. Both start methods return early while it is set and drop the
    /// callback they were given.
    /// </summary>
    private bool isScale;

    /***
    * マスクの状態
    */
    private MaskStatusType MaskStatus;
    /// <summary>
    /// MaskStatus starts as Disable, the enum's zero value, so Update does nothing until a start
    /// method runs.
    /// </summary>
    private enum MaskStatusType
    {
        Disable,
        In,
        Out,
    }

    /***
    * デリゲート
    */
    public delegate void onComplete();

    /***
    * 他オブジェクトコンポーネント
    */
    private RawImage Image;
    private GameObject GameObjectLogo;
    private GameObject GameObjectMelvitia;

    /// <summary>
    /// Each frame's factor is Time.deltaTime * SPEED + 1, so SPEED sets the rate of an exponential
    /// change rather than a linear speed.
    /// </summary>
    private float SPEED = 8.0f;
    private float SIZE_MAX = 150.0f;

    private float Size;
    private float Pos;

    /***
    * マスクインイベント
    */
    private onComplete MaskInCallback;
    private onComplete MaskOutCallback;

    

    /***
     * 初期化
     */
    void Awake()
    {
        isScale = false;
        
        Image = GetComponent<RawImage>();
        GameObjectLogo = transform.FindChild("Logo").gameObject;
        GameObjectMelvitia = transform.FindChild("RawImage").gameObject;

        Image.enabled = false;
        GameObjectLogo.SetActive(false);
        GameObjectMelvitia.SetActive(false);

        // The Chinese, Taiwanese, English and Spanish logos all switch to the Nikumaru font at
        // size 98 with 0.9 line spacing; only Chinese and Taiwanese also change the subtitle font.
        if (Localize.Language == (int)Localize.LanguageType.Cn || Localize.Language == (int)Localize.LanguageType.Tw)
        {
            transform.FindChild("Logo/Text_logo").gameObject.GetComponent<Text>().font = Localize.FontNikumaru;
            transform.FindChild("Logo/Text_logo").gameObject.GetComponent<Text>().fontSize = 98;
            transform.FindChild("Logo/Text_logo").gameObject.GetComponent<Text>().lineSpacing = 0.9f;
            transform.FindChild("Logo/Text_logo_sub").gameObject.GetComponent<Text>().font = Localize.FontArial;
        }
        else if (Localize.Language == (int)Localize.LanguageType.En)
        {
            transform.FindChild("Logo/Text_logo").gameObject.GetComponent<Text>().font = Localize.FontNikumaru;
            transform.FindChild("Logo/Text_logo").gameObject.GetComponent<Text>().fontSize = 98;
            transform.FindChild("Logo/Text_logo").gameObject.GetComponent<Text>().lineSpacing = 0.9f;
        }
        else if (Localize.Language == (int)Localize.LanguageType.Sp)
        {
            transform.FindChild("Logo/Text_logo").gameObject.GetComponent<Text>().font = Localize.FontNikumaru;
            transform.FindChild("Logo/Text_logo").gameObject.GetComponent<Text>().fontSize = 98;
            transform.FindChild("Logo/Text_logo").gameObject.GetComponent<Text>().lineSpacing = 0.9f;
            transform.FindChild("Logo/Text_logo_niku").gameObject.GetComponent<Text>().text = "　　　㍉";
        }

        transform.FindChild("Logo/Text_logo").gameObject.GetComponent<Text>().text = Localize.LogoText[Localize.Language];
        transform.FindChild("Logo/Text_logo_sub").gameObject.GetComponent<Text>().text = Localize.LogoSubText[Localize.Language]; ;
    }

    /***
     * 毎フレームごとの更新
     */
    void Update()
    {
        switch (MaskStatus)
        {
            case MaskStatusType.Disable:
                break;

            case MaskStatusType.In:
                MaskInUpdate();
                break;

            case MaskStatusType.Out:
                MaskOutUpdate();
                break;
        }
    }

    /***
     * 画面IN処理
     */
    public void MaskInStart(onComplete Callback)
    {
        //生成中ならここで終了
        if (isScale == true)
            return;

        isScale = true;
        MaskStatus = MaskStatusType.In;

        Size = 0.5f;
        // Pos = 0.5 - Size/2 keeps the rect centred; for example, Size 0.5 gives Pos 0.25 and the
        // rect (0.25, 0.25, 0.5, 0.5).
        Pos = Size / 2 * -1 + 0.5f;
        Image.uvRect = new Rect(Pos, Pos, Size, Size);

        Image.enabled = true;
        GameObjectLogo.SetActive(true);
        GameObjectMelvitia.SetActive(true);

        MaskInCallback = Callback;
    }

    /***
     * 画面IN更新
     */
    void MaskInUpdate()
    {
        // At 60 fps Size multiplies by about 1.133 per frame, so growing from 0.5 to 150, a factor
        // of 300, takes about 46 frames, roughly 0.76 seconds.
        Size = Size * (Time.deltaTime * SPEED + 1);
        Pos = Size / 2 * -1 + 0.5f;
        Image.uvRect = new Rect(Pos, Pos, Size, Size);

        if (Size >= SIZE_MAX)
        {
            isScale = false;
            MaskStatus = MaskStatusType.Disable;

            // After the in-run the image stays enabled with this fixed rect and the logo stays
            // shown; only the end of an out-run hides them.
            Image.uvRect = new Rect(1, 1, 1, 1);
            // The callback is invoked directly, so a null callback passed to MaskInStart throws
            // here.
            MaskInCallback();
        }
    }

    /***
     * 画面OUT処理
     */
    public void MaskOutStart(onComplete Callback)
    {
        if (isScale == true)
            return;

        isScale = true;
        MaskStatus = MaskStatusType.Out;

        // The out-run starts at SIZE_MAX, where Pos is -74.5, and divides Size by the same
        // per-frame factor until it reaches 0.5 or below.
        Size = SIZE_MAX;
        Pos = Size / 2 * -1 + 0.5f;
        Image.uvRect = new Rect(Pos, Pos, Size, Size);

        Image.enabled = true;
        GameObjectLogo.SetActive(true);
        GameObjectMelvitia.SetActive(true);

        MaskOutCallback = Callback;
    }

    /***
     * 画面OUT更新
     */
    void MaskOutUpdate()
    {
        Size = Size / (Time.deltaTime * SPEED + 1);
        Pos = Size / 2 * -1 + 0.5f;
        Image.uvRect = new Rect(Pos, Pos, Size, Size);

        if (Size <= 0.5)
        {
            isScale = false;
            MaskStatus = MaskStatusType.Disable;

            // Everything is hidden before the callback runs, so the callback sees a transition
            // that has already finished.
            Image.enabled = false;
            GameObjectLogo.SetActive(false);
            GameObjectMelvitia.SetActive(false);
            MaskOutCallback();
        }
    }
}
