/*
 * Base component for dialogs and lists. Title is empty by default and ignores any value set, and
 * the RectTransform is looked up once and then cached.
 */
using UnityEngine;

// ダイアログとかUIListから継承する用
[RequireComponent(typeof(RectTransform))]
public class ViewController : MonoBehaviour
{
    public virtual string Title
    {
        get { return string.Empty; }
        set { }
    }

    private RectTransform cachedRectTransform;
    public RectTransform CachedRectTransform
    {
        get
        {
            if (cachedRectTransform == null)
            {
                cachedRectTransform = GetComponent<RectTransform>();
            }
            return cachedRectTransform;
        }
    }
}
