// Stand-in for Unity's UI package (namespace UnityEngine.UI): an image's fill and a text's string,
// with nothing drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;

        public override string ToString()
        {
            return base.ToString() + " fillAmount " + Mathf.Format(fillAmount);
        }
    }

    public class Text : Behaviour
    {
        public string text = string.Empty;

        public override string ToString()
        {
            return base.ToString() + " text \"" + text + "\"";
        }
    }
}
