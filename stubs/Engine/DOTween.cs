// Stand-in for DOTween (DG.Tweening): tweens end at once; OnComplete callbacks run at once.
using UnityEngine;

namespace DG.Tweening;

public delegate void TweenCallback();

public class Tween
{
}

public class Tweener : Tween
{
}

public static class ShortcutExtensions
{
    public static Tweener DOAnchorPos3D(this RectTransform target, Vector3 endValue, float duration)
    {
        target.anchoredPosition3D = endValue;
        return new Tweener();
    }

    public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
    {
        action?.Invoke();
        return tween;
    }
}
