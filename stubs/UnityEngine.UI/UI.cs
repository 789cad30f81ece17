// Stand-in for Unity's uGUI parts that only hold state: Text, Image and Toggle.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }
}
