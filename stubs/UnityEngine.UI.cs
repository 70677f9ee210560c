// Stand-in for Unity's UI package (UnityEngine.UI), not its code: the Text, Image and InputField
// that the scenes show. Only the members that the game and its host call.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class InputField : MonoBehaviour
    {
        // The input field shows what is typed in its own Text.
        public Text textComponent;
        string typed = "";

        public string text
        {
            get
            {
                return typed;
            }
            set
            {
                typed = value;
                textComponent.text = value;
            }
        }
    }
}
