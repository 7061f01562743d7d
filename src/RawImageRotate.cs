/*
 * Spins the object about its local z axis at a steady 180 degrees per second, which is -720000
 * degrees over 4000 seconds, then loops.
 */
using UnityEngine;

/***
 * 画面の回転処理
 */
public class RawImageRotate : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
        
        iTween.RotateTo(this.gameObject, iTween.Hash(
            "z", -720000f,
            "time", 4000f,
            "islocal", true,
            "easetype", "linear",
            "loopType", "loop"
            ));
    }
	
}
