// Stand-in for the Unity engine (UnityEngine.UI): HorizontalLayoutGroup, lays out its children in a row.
namespace UnityEngine.UI;

public class HorizontalLayoutGroup : MonoBehaviour
{
}
