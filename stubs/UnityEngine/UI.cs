// A plain stand-in for Unity's UI widgets (the engine is not rebuilt here): they hold the state
// that the game code sets, and draw nothing.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        float fill = 1f;

        public Color color = new Color(1f, 1f, 1f, 1f);
        public Sprite sprite;

        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Clamp(value, 0f, 1f); }
        }

        /// There is no layout here, so nothing changes.
        public void SetNativeSize()
        {
        }
    }

    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor, disabledColor;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public ColorBlock colors;
        public UnityEvent onClick = new UnityEvent();

        /// A copied button gets an onClick of its own.
        internal override Component CopyTo(GameObject owner)
        {
            Button copy = (Button)base.CopyTo(owner);
            copy.onClick = new UnityEvent();
            return copy;
        }
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }
}
