/*
 * Shows the ticket count, first from Params.TicketCount and then from Params.CalkTicketCount().
 * Refreshes are throttled and skipped while Params.TicketStatus is Stay.
 */
using UnityEngine;
using UnityEngine.UI;

/***
 * チケットカウント表示クラス
 */

public class TicketShow : MonoBehaviour
{
    private Text Text;

    /// <summary>
    /// Grows by six per second of frame time and resets once it passes 0.5, so the label refreshes
    /// about every 0.08 seconds regardless of frame rate.
    /// </summary>
    private float WaitCount;

    /***
    * 初期化処理
    */
    void Start()
    {
        //初期化処理
        Text = this.transform.FindChild("Text").gameObject.GetComponent<Text>();

        //テキストの変更
        Text.text = string.Format("{0}", Params.TicketCount);

        //変数の初期化
        WaitCount = 0;
    }

    /***
     * 毎フレームの処理
     */
    void Update()
    {
        //待ち時間加算
        WaitCount += Time.deltaTime * 6;

        //待ち時間より大きかったら
        if (WaitCount > 0.5f)
        {
            //変数の初期化
            WaitCount = 0;

            //チケットの状況が待機中以外
            if (Params.TicketStatus != Params.TicketStatusType.Stay)
            {
                //テキストの変更
                Text.text = string.Format("{0}", Params.CalkTicketCount());
            }
        }
    }
}
