/*
 * Pops the object in on start: its scale snaps to zero and then grows to 1 over 0.7 seconds with
 * an overshooting easeOutBack.
 */
using UnityEngine;
using UnityEngine.UI;

/***
 * 選択されたカタログのページの拡大処理
 */
public class PageScale : MonoBehaviour
{
    private Image image;

    // Use this for initialization
    void Start ()
    {
        this.transform.localScale = Vector3.zero;
        iTween.ScaleTo(this.gameObject, iTween.Hash(
            "x", 1f,
            "y", 1f,
            "z", 1f,
            "time", 0.7f,
            "easetype", "easeOutBack"
            ));
    }
	
}
