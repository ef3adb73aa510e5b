// Stand-in for the Unity engine's UI (not rebuilt): the images, texts and buttons the scripts set.
namespace UnityEngine.UI
{
    public class RawImage : Behaviour
    {
        public Texture texture;
    }

    public class Image : Behaviour
    {
        public float fillAmount;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
