// Stand-in of the Unity UI Image: the sprite it shows while enabled.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
