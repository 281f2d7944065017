// Stand-in for Unity's UI (UnityEngine.UI): the state that the scripts set, nothing drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
