// Stand-in for Unity's UI package UnityEngine.UI (not on this machine): the fields that the game's
// scripts set, and the Button and Toggle that the example taps. Nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Vector4 color = Vector4.one;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public Action onClick;
    }

    /// <summary>Setting isOn to a new value calls onValueChanged, as Unity's Toggle does.</summary>
    public class Toggle : MonoBehaviour
    {
        bool on = true;
        public Action<bool> onValueChanged;
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (onValueChanged != null) onValueChanged(value);
            }
        }
    }
}
