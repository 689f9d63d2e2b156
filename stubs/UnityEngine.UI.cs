// Stand-in for Unity's uGUI (UnityEngine.UI: Graphic, Text, Image, Slider, Toggle, InputField) and
// UnityEngine.CanvasGroup: components that only hold the values the game sets and reads; nothing is drawn.
// Only the members the game's scripts use are here.

namespace UnityEngine
{
    /// <summary>Group alpha of a UI subtree (only the value is kept).</summary>
    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
    }
}

namespace UnityEngine.UI
{
    /// <summary>Base of the drawable UI components: a tint colour and the object's RectTransform.</summary>
    public abstract class Graphic : MonoBehaviour
    {
        private Color m_color = new Color(1f, 1f, 1f, 1f);

        public virtual Color color
        {
            get { return m_color; }
            set { m_color = value; }
        }

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }
    }

    /// <summary>A label: holds its string.</summary>
    public class Text : Graphic
    {
        private string m_text = "";

        public virtual string text
        {
            get { return m_text; }
            set { m_text = value ?? ""; }
        }
    }

    /// <summary>A picture: holds its sprite and fill amount (0..1, as uGUI clamps it).</summary>
    public class Image : Graphic
    {
        private float m_fillAmount = 1f;

        public Sprite sprite { get; set; }

        public float fillAmount
        {
            get { return m_fillAmount; }
            set { m_fillAmount = value < 0f ? 0f : (value > 1f ? 1f : value); }
        }
    }

    /// <summary>A slider: holds its value, kept within 0..maxValue (1 unless the scene sets another) as uGUI does.</summary>
    public class Slider : MonoBehaviour
    {
        private float m_value;

        public float maxValue { get; set; } = 1f;

        public float value
        {
            get { return m_value; }
            set
            {
                m_value = value < 0f ? 0f : (value > maxValue ? maxValue : value);
            }
        }
    }

    /// <summary>A check box: holds whether it is on.</summary>
    public class Toggle : MonoBehaviour
    {
        public bool isOn { get; set; }
    }

    /// <summary>A text entry box: holds the typed string.</summary>
    public class InputField : MonoBehaviour
    {
        private string m_text = "";

        public string text
        {
            get { return m_text; }
            set { m_text = value ?? ""; }
        }
    }
}
