// Stand-in for the Unity engine's UI components: a Text prints its changes, an Image holds its sprite and colour.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string value = "";

        public string text
        {
            get => value;
            set
            {
                if (this.value != value) Engine.Print($"text {Engine.Path(gameObject)}: {value}");
                this.value = value;
            }
        }
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }
}
