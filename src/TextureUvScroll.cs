/*
 * Scrolls the shared material's main texture each frame by wrapping time-based offsets into 0 to
 * 1, which moves every renderer that uses it; at Time.time 5 the offset is (0.5, 0).
 */
using UnityEngine;

/***
 * テクスチャの移動処理
 */
public class TextureUvScroll : MonoBehaviour
{
    void Update ()
    {
        // テクスチャのオフセットの値を、時間に応じて0から1の範囲で計算
        float x = Mathf.Repeat(Time.time * -0.3f, 1);
        float y = Mathf.Repeat(Time.time * -0.2f, 1);
        Vector2 uvOffset = new Vector2(x, y);

        // _MainTexに対してオフセットを適用
        GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", uvOffset);
    }
	
}
