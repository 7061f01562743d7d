// Stand-in for Unity's UI components (UnityEngine.UI): they hold their values and draw nothing.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        string value = "";
        /// <summary>Reads "" after a null, as in Unity.</summary>
        public string text { get { return value; } set { this.value = value ?? ""; } }
        public Font font;
        public int fontSize = 14;
        public float lineSpacing = 1;
    }

    public class Image : Graphic
    {
        public float fillAmount = 1;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
        public Rect uvRect = new Rect(0, 0, 1, 1);
    }

    public class Button : Behaviour { }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Outline : Behaviour
    {
        public Color effectColor = Color.black;
    }
}
