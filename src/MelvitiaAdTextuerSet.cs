/*
 * Loads a PNG from persistent data storage into the third material of this object's renderer if
 * the file exists; otherwise the renderer is left unchanged.
 */
using UnityEngine;
using System.IO;

/***
 * 広告画像の表示
 */
public class MelvitiaAdTextuerSet : MonoBehaviour
{
    void Start ()
    {
        // 広告画像のファイルのパスを設定
        string filePath = Application.persistentDataPath + "/MelvitiaAd.png";

        // ファイルパスに広告画像が存在したら
        if (File.Exists(filePath))
        {
            // テクスチャに指定したファイルの画像を読み込む
            var texture = new Texture2D(1, 1);
            texture.LoadImage(File.ReadAllBytes(filePath));
            texture.filterMode = FilterMode.Point;

            // このゲームオブジェクトにテクスチャを設定して表示する
            GetComponent<Renderer>().materials[2].mainTexture = texture;
        }
    }
    
}
