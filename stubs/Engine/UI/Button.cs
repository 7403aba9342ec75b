// Stand-in for the Unity engine (UnityEngine.UI): Button; the player's click command presses it.
using UnityEngine.Events;

namespace UnityEngine.UI;

public class Button : MonoBehaviour
{
    public UnityEvent onClick { get; set; } = new UnityEvent();
    public bool interactable { get; set; } = true;
    public Image image => GetComponent<Image>();

    internal override void CopyFrom(Component source)
    {
        interactable = ((Button)source).interactable;
    }
}
