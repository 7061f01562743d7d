/*
 * Pulses the hand without end. Each cycle snaps the scale to half and tweens it to full in 0.4
 * seconds with an overshoot. It then waits 1 second and starts again, so one cycle takes about 1.4
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class HandScale : MonoBehaviour {
	// Use this for initialization
	void Start () {
		transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1.0f, "y", 1.0f, "z", 1.0f, "time", 0.4f, "easetype", "easeOutBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));
	}
	/// <summary>
	/// The tween's completion starts the wait coroutine, whose new tween calls this again, so the
	/// loop never ends by itself.
	/// </summary>
	private void iTweenCallback(){
		StartCoroutine ("IEnumeratorLoop");
	}
	private IEnumerator IEnumeratorLoop(){
		yield return new WaitForSeconds (1.0f);
		transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1.0f, "y", 1.0f, "z", 1.0f, "time", 0.4f, "easetype", "easeOutBack", "oncomplete", "iTweenCallback", "oncompletetarget", gameObject));
	}

}
