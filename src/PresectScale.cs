/*
 * Ping-pongs the x and y scale endlessly between the object's starting scale and 1, taking 0.5
 * seconds each way with easeOutQuad.
 */
using UnityEngine;
using UnityEngine.UI;

/***
 * プレゼント詳細ページの画像デモアニメーション
 */
public class PresectScale : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash(
            "x", 1f,
            "y", 1f,
            "time", 0.5f,
            "easetype", "easeOutQuad",
            "loopType", "pingPong"
            ));
    }
	
}
