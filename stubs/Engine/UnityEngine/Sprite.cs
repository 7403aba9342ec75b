// Stand-in for the Unity engine (UnityEngine): Sprite, blank placeholder art known by its name.
namespace UnityEngine;

public class Sprite : Object
{
    public Sprite(string name)
    {
        this.name = name;
    }
}
