// Stand-in for the Unity engine's UI (UnityEngine.UI) and events (UnityEngine.Events): the members
// that this project's scripts set.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class RawImage : MonoBehaviour
    {
        public Texture texture;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public bool preserveAspect;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
