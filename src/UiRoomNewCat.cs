/*
 * Runs the reveal of newly arrived cats, one cat per OK click. Start stops the music, takes the
 * first cat from Params.CheckRoomNewCat and pans the camera to it. IsNewCat stays true until
 * CallbackSetCameraCat clears it at the end of the pan, so OK clicks during a pan are ignored.
 * Each accepted OK asks Params for another cat and pans to it if one is returned. Otherwise it
 * hides the icon and button and pans back to CameraBaseTager, whose callback sets
 * Params.isUiNewCat, places UiRoomNormal on the Canvas and destroys this UI.
 */
using UnityEngine;

public class UiRoomNewCat : MonoBehaviour
{
    private GameObject GameObjectCanvas;
    private GameObject GameObjectPrefab;
    private CameraController CameraController;
    private GameObject GameObjectNewCat;
    private bool IsNewCat;
    private SoundController SoundController;
    
	void Start ()
    {
        GameObjectCanvas = GameObject.Find("Canvas");
        this.CameraController = GameObject.Find("Main Camera Room").GetComponent<CameraController>();
        this.SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

        this.SoundController.BgmStop();

        GameObjectNewCat = Params.CheckRoomNewCat();

        NewCatCamera();

        // Blocks OnClickOk until the first cat's pan reaches CallbackSetCameraCat.
        IsNewCat = true;
    }

    public void NewCatCamera()
    {
        this.SoundController.SeNewCatPlay();

        // レベルのカウントアップ
        Params.CalcLevelUp();
        // Refreshed right after Params.CalcLevelUp, so the level icon changes once per cat shown.
        transform.FindChild("IconLevel").GetComponent<LevelShow>().show();

        // カメラが寄っていくが、まずカメラをくるくると回して近づいていく
        this.CameraController.SetPanMode(
            GameObjectNewCat,                   // 注視する向き
            new Vector3(-24.0f, 180.0f, 0.0f),  // カメラの最終的な角度(X=上半分を見下ろして~、Y=横回り、Z=カメラは固定)
            20.0f,                              // P4Cに収めるまでの回転のスピード
            20,                                 // カメラに映す時の回転のスピード
            2.0f,                               // 遷移するまでの待機時間
            0.75f,                              // 次のカメラワークに遷移する間の時間
            CallbackSetCameraCat                // 次のコールバックを指定する
        );
    }

    public void OnClickOk()
    {
        if (IsNewCat)
        {
            // 処理が走っていたら強制でリターン
            return;
        }

        // Raised before either branch starts a pan; in the no-cat branch nothing clears it again,
        // because the return pan's callback destroys this object.
        IsNewCat = true;

        // 次の子はいるかなー
        GameObjectNewCat = Params.CheckRoomNewCat();
        // A null result means Params has no further new cat, which ends the sequence.
        if (GameObjectNewCat != null)
        {
            // 次の子いるよ
            NewCatCamera();
        }
        else
        {
            // 次の子いないよ
            transform.FindChild("IconNew").gameObject.SetActive(false);
            transform.FindChild("ButtonOk").gameObject.SetActive(false);

            // The final pan targets a scene object found by name, with no wait before it runs and
            // a one-second transition, then hands over to CallbackSetCameraBase.
            this.CameraController.SetPanMode(
                GameObject.Find("CameraBaseTager"), // 注視する向き
                new Vector3(-24.0f, 180.0f, 0.0f),  // カメラの最終的な角度(X=上半分を見下ろして~、Y=横回り、Z=カメラは固定)
                20.0f,                              // P4Cに収めるまでの回転のスピード
                40,                                 // カメラに映す時の回転のスピード
                0.0f,                               // 遷移するまでの待機時間
                1.0f,                               // 次のカメラワークに遷移する間の時間
                CallbackSetCameraBase               // 次のコールバックを指定する
            );
        }

        this.SoundController.SeYesPlay();
    }

    public void CallbackSetCameraCat()
    {
        IsNewCat = false;
        // Leaves the camera in auto-rotation until the next OK click starts another pan.
        this.CameraController.SetRotationAutoMode(-20.0f);
    }

    public void CallbackSetCameraBase()
    {
        Params.isUiNewCat = true;
        GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/UiRoomNormal"));
        GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
        // This UI is removed only after its UiRoomNormal replacement has been created and parented
        // to the Canvas.
        Destroy(gameObject);
    }

    void OnApplicationPause(bool pauseStatus)
    {
    }
}
