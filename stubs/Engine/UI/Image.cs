// Stand-in for the Unity engine (UnityEngine.UI): Image, shows a sprite.
namespace UnityEngine.UI;

public class Image : MonoBehaviour
{
    public Sprite sprite { get; set; }

    public void SetNativeSize()
    {
    }

    internal override void CopyFrom(Component source)
    {
        sprite = ((Image)source).sprite;
    }
}
