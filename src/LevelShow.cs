/*
 * Writes the current level number into the TextNo label on start; show can be called again to
 * refresh it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelShow : MonoBehaviour
{
    void Start()
    {
        show();
    }

    public void show()
    {
        transform.FindChild("TextNo").gameObject.GetComponent<Text>().text = string.Format("{0}", Params.LevelNo);
    }
}
