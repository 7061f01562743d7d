/*
 * Shows the room page as a one-based "page/total" label; for example, RoomPage 0 and RoomPageMax 2
 * read 1/3.
 */
using UnityEngine;
using UnityEngine.UI;

/***
 * 部屋の表示にかかわる処理クラス
 */
public class RoomShow : MonoBehaviour
{
    /// <summary>
    /// Static so the static show() can refresh the label; show() needs some instance's Start to
    /// have run first.
    /// </summary>
    private static Text Text;

    /***
     * 初期化処理
     */
    void Start ()
    {
        //初期化処理
        Text = this.transform.FindChild("TextNo").gameObject.GetComponent<Text>();

        //テキストの変更
        Text.text = string.Format("{0}/{1}", Params.RoomPage + 1, Params.RoomPageMax + 1);
    }

    /***
     * 部屋の表示切替え
     */
    public static void show()
    {
        //テキストの変更
        Text.text = string.Format("{0}/{1}", Params.RoomPage + 1, Params.RoomPageMax + 1);
    }
}
