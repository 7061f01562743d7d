/*
 * Shows one step of the tutorial as a dialog and moves the tutorial on when the player dismisses
 * it. Start chooses the message for the current Params.Tutorial stage. OnClickOk shrinks the
 * dialog. When the shrink ends, iTweenCallback sets the next stage, spawns that stage's prefab on
 * the Canvas and destroys this dialog. A DialogTutorial spawned here runs its own Start afterwards
 * and reads the stage that was just set, so the dialogs chain one message after another.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogTutorial : MonoBehaviour
{

    /// <summary>
    /// This is the parent for the next tutorial prefab. It is only looked up in Start, so
    /// iTweenCallback depends on Start having run first.
    /// </summary>
    GameObject GameObjectCanvas;
    GameObject GameObjectPrefab;
    SoundController SoundController;

	// Use this for initialization
	void Start ()
    {
        GameObjectCanvas = GameObject.Find("Canvas");

        // サウンド制御設定
        SoundController = GameObject.Find("SoundController").GetComponent<SoundController>();

        // 多言語対応
        //中国語・台湾語はArialフォントでないと文字化けしてしまう場合があるので、その問題を解決
        if ((Localize.Language == (int)Localize.LanguageType.Cn) || (Localize.Language == (int)Localize.LanguageType.Tw))
        {
            //Arialフォント読み込み
            transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
            transform.FindChild("Line/Text").gameObject.GetComponent<Text>().font = Localize.FontArial;
        }
        // The title line is the same for every stage; only Line/Text below it changes with the
        // stage.
        transform.FindChild("Line/Icon/Text").gameObject.GetComponent<Text>().text = Localize.TutorialText[Localize.Language];

        // Stages with no case here, such as ItemButtonWait, TicketButtonWait and Finish, leave
        // Line/Text with the text the prefab already carries.
        switch (Params.Tutorial)
        {
            case Params.TutorialType.Start:
                transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = Localize.TutorialText1[Localize.Language];
                break;
            case Params.TutorialType.GohanPutMessage:
                transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = Localize.TutorialText2[Localize.Language];
                break;
            case Params.TutorialType.CatWaitMessage:
                transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = Localize.TutorialText3[Localize.Language];
                break;
            case Params.TutorialType.CatCome:
                transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = Localize.TutorialText4[Localize.Language];
                break;
            case Params.TutorialType.FinishMessage:
                transform.FindChild("Line/Text").gameObject.GetComponent<Text>().text = Localize.TutorialText5[Localize.Language];
                break;
        }
    }

    public void OnClickOk()
    {
        // The oncomplete callback is sent to this GameObject once the 0.4 s easeInBack shrink
        // reaches zero scale. The stage change and the destroy therefore wait until the animation
        // has finished.
        iTween.ScaleTo(transform.FindChild("Line").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.4f, "easetype", "easeInBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));

        // SE制御
        SoundController.SeYesPlay();
    }

    /// <summary>
    /// The stage is written before the next prefab is spawned, because the new dialog's Start reads
    /// Params.Tutorial. For example, after the Start stage the next dialog opens on GohanPutMessage
    /// and shows TutorialText2. The GohanPutMessage and CatWaitMessage stages hand over to button
    /// prompts instead of another dialog. FinishMessage ends the chain without spawning anything.
    /// </summary>
    void iTweenCallback()
    {
        switch (Params.Tutorial)
        {
            case Params.TutorialType.Start:
                Params.SetTutorial(Params.TutorialType.GohanPutMessage);
                GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/DialogTutorial"));
                GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
                break;

            case Params.TutorialType.GohanPutMessage:
                Params.SetTutorial(Params.TutorialType.ItemButtonWait);
                GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/IconTutorialItem")); // フキダシ付きアイテムボタン生成
                GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
                break;

            case Params.TutorialType.CatWaitMessage:
                Params.SetTutorial(Params.TutorialType.TicketButtonWait);
                GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/IconTutorialTicket")); // フキダシ付きチケットボタン生成
                GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
                break;

            case Params.TutorialType.CatCome:
                Params.SetTutorial(Params.TutorialType.FinishMessage);
                GameObjectPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/DialogTutorial"));
                GameObjectPrefab.transform.SetParent(GameObjectCanvas.transform, false);
                break;

            // Any stage not listed here keeps its value, and the dialog is still destroyed below.
            case Params.TutorialType.FinishMessage:
                Params.SetTutorial(Params.TutorialType.Finish);
                break;
        }

        // 削除
        Destroy(gameObject);
    }
}
