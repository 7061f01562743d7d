/*
 * Floats a coin label above a world position. Start maps Params.CoinPosition through the room
 * camera into canvas space, shows Params.CoinText and runs three one-second tweens together.
 * Opacity falls from 1 to 0, the label rises up to 15 units with a bounce, and it grows from half
 * to full scale. The opacity tween's completion destroys the object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CoinText : MonoBehaviour {

	/// <summary>
	/// レクトトランスフォーム。
	/// </summary>
	private RectTransform RectTransform;
	/// <summary>
	/// カメラ。
	/// </summary>
	private Camera Camera;
	/// <summary>
	/// テキスト。
	/// </summary>
	private Text Text;
	/// <summary>
	/// アウトライン。
	/// </summary>
	private Outline Outline;
	/// <summary>
	/// 座標。
	/// </summary>
	private Vector2 TextPosition;
	/// <summary>
	/// 開始時。
	/// </summary>
	private void Start () {
		Camera = GameObject.Find ("Main Camera Room").GetComponent<Camera> ();
		RectTransform = GetComponent<RectTransform>();
		TextPosition = Vector2.zero;
		// TextPosition keeps this base point so the rise tween can offset from it rather than from
		// the moving position.
		RectTransformUtility.ScreenPointToLocalPointInRectangle(RectTransform, Camera.WorldToScreenPoint(Params.CoinPosition), Camera, out TextPosition);
		RectTransform.localPosition = TextPosition;
		Text = GetComponent<Text>();
		Text.text = Params.CoinText;
		Outline = GetComponent<Outline>();
		// Alpha is reset to opaque so the fade always starts from 1, whatever the prefab's colours
		// were.
		Text.color = new Color (Text.color.r, Text.color.g, Text.color.b, 1.0f);
		Outline.effectColor = new Color (Outline.effectColor.r, Outline.effectColor.g, Outline.effectColor.b, 1.0f);
		iTween.ValueTo (gameObject, iTween.Hash ("from", 1.0f, "to", 0.0f, "time", 1.0f, "onupdate", "SetAlpha", "easetype", "easeInQuad", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0.0f, "to", 15.0f, "time", 1.0f, "onupdate", "SetYpos", "easetype", "easeOutBounce"));
		transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1.0f, "y", 1.0f, "z", 1.0f, "time", 1.0f, "easetype", "easeOutBack"));
	}
	/// <summary>
	/// iTweenメソッド(透明度を変更する)
	/// </summary>
	/// <param name="value">Value.</param>
	private void SetAlpha(float value){
		Text.color = new Color (Text.color.r, Text.color.g, Text.color.b, value);
		Outline.effectColor = new Color (Outline.effectColor.r, Outline.effectColor.g, Outline.effectColor.b, value);
	}
	/// <summary>
	/// iTweenメソッド(上昇させる)
	/// </summary>
	/// <param name="value">Value.</param>
	private void SetYpos(float value){
		// Offsets from the stored base each time, so a value of 7.5 puts the label 7.5 units above
		// the start, not above its last position.
		Vector2 pos = TextPosition;
		pos.y += value;
		RectTransform.localPosition = pos;
	}
	/// <summary>
	///iTweenの完了時によばれます。。
	/// </summary>
	private void iTweenCallback(){
		Destroy (gameObject);
	}
}
