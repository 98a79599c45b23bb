// Stand-in for the Unity engine's UI components: Text, Image and Slider.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Slider : Component
    {
        float current;
        float min;
        float max = 1;

        public float value
        {
            get { return current; }
            // Clamps as Unity's slider does, but fires no onValueChanged event.
            set { current = value < min ? min : value > max ? max : value; }
        }

        public float minValue
        {
            get { return min; }
            set
            {
                min = value;
                this.value = current;
            }
        }

        public float maxValue
        {
            get { return max; }
            set
            {
                max = value;
                this.value = current;
            }
        }
    }
}
