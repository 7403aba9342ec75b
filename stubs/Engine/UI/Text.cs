// Stand-in for the Unity engine (UnityEngine.UI): Text, a label.
namespace UnityEngine.UI;

public class Text : MonoBehaviour
{
    public string text { get; set; } = "";

    internal override void CopyFrom(Component source)
    {
        text = ((Text)source).text;
    }
}
