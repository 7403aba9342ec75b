// Stand-in for the Unity engine (UnityEngine): RectTransform, the transform of every UI object here.
namespace UnityEngine;

public class RectTransform : Transform
{
    public Vector3 anchoredPosition3D { get; set; }
    public Vector2 sizeDelta { get; set; }

    public Vector2 anchoredPosition
    {
        get => new Vector2(anchoredPosition3D.x, anchoredPosition3D.y);
        set => anchoredPosition3D = new Vector3(value.x, value.y, anchoredPosition3D.z);
    }
}
