using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class DemoTitleScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		StartCoroutine ("LoadLevel");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private IEnumerator LoadLevel() {
		// Shows the title for 3 seconds, then hands back to the room demo.
		yield return new WaitForSeconds(3.0f);
		SceneManager.LoadScene ("DemoRoom");
	}
}
