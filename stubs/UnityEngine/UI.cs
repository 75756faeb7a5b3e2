// Stand-in for Unity's UI (UnityEngine.UI): Text, Image, Button and Dropdown hold their values;
// nothing is drawn. A tap on a Button is the host's command.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Behaviour { }

    public class Dropdown : Behaviour
    {
        public int value;
    }
}
