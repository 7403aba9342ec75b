// Stand-in for the Unity engine (UnityEngine): Time; every frame lasts 1/60 s.
namespace UnityEngine;

public static class Time
{
    public static float deltaTime => 1f / 60f;
}
