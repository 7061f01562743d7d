/*
 * Holds the startup scene until Unity's splash screen has gone, waits three more seconds, then
 * loads the Title scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Melvitia : MonoBehaviour
{
    void Start()
    {
        StartCoroutine("IEnumeratorStart");
    }

    private IEnumerator IEnumeratorStart()
    {
        yield return new WaitWhile(() => Application.isShowingSplashScreen);
        yield return new WaitForSeconds(3.0f);
        SceneManager.LoadScene("Title");
    }
}
