/*
 * Shows the ticket count as "x" followed by Params.CalkTicketCount(). The label is set once at
 * start and recomputed every frame while Params.TicketStatus is anything other than Stay.
 */
using UnityEngine;
using UnityEngine.UI;

/***
 * チケットボタンのチケットカウント表示クラス
 */

public class TicketButtonShow : MonoBehaviour
{
    private Text Text;

    /***
     * 初期化処理
     */
    void Start ()
    {
        //初期化処理
        Text = this.transform.FindChild("Text").gameObject.GetComponent<Text>();

        //テキストの変更
        Text.text = string.Format("x{0}", Params.CalkTicketCount());
    }

    /***
     * 毎フレームごとの処理
     */
    void Update ()
    {
        //チケットの状況が待機中以外
        if (Params.TicketStatus != Params.TicketStatusType.Stay)
        {
            //テキストの変更
            Text.text = string.Format("x{0}", Params.CalkTicketCount());
        }
    }
}
