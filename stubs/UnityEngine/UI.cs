// Stand-in for the Unity engine's UI, EventSystems and Rendering parts that the game's scripts use:
// labels, images and a slider hold their values and draw nothing. It is not Unity.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Slider : Behaviour
    {
        float current;
        /// <summary>Called when value changes, as the slider's On Value Changed list is in the editor.</summary>
        public Action<float> onValueChanged;

        public float value
        {
            get { return current; }
            set
            {
                if (current == value) return;
                current = value;
                onValueChanged?.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public class PointerEventData
    {
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}
