/*
 * Pops the dialog in on start, scaling it from zero to full size in 0.4 seconds with an overshoot.
 */
using UnityEngine;

public class DialogScale : MonoBehaviour {
	// Use this for initialization
	void Start () {
		transform.localScale = Vector3.zero;
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1.0f, "y", 1.0f, "z", 1.0f, "time", 0.4f, "easetype", "easeOutBack"));
	}
}
