/*
 * Makes the area pulse by swinging its material's alpha from 0.25 to 0.5 and back without end.
 * Each leg lasts `time` seconds, 0.5 by default.
 */
using UnityEngine;

public class ItemAreaColor : MonoBehaviour {
	private Renderer Renderer;
	public float time = 0.5f;
	void Start () {
		Renderer = GetComponent<Renderer>();
		Renderer.material.color = new Color (Renderer.material.color.r, Renderer.material.color.g, Renderer.material.color.b, 0.25f);
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0.25f, "to", 0.5f, "time", time, "onupdate", "SetAlpha", "loopType", "pingPong"));
	}
	private void SetAlpha(float value){
		Renderer.material.color = new Color (Renderer.material.color.r, Renderer.material.color.g, Renderer.material.color.b, value);
	}
}
