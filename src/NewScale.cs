/*
 * Pulses the object between its starting scale and 1.25 on x and y, ping-ponging every 0.5
 * seconds. The z scale is left untouched.
 */
using UnityEngine;

/***
 * ニューアイコン：拡縮処理制御
 */
public class NewScale : MonoBehaviour
{

	void Start ()
    {
        // ループした拡縮を行います
        iTween.ScaleTo(this.gameObject, iTween.Hash(
            "x", 1.25f,
            "y", 1.25f,
            "time", 0.5f,
            "easetype", "easeOutBack",
            "loopType", "pingPong"
            ));
    }
	
}
