// Stand-in for the Unity engine (UnityEngine): TextAsset, a text file under Resources.
namespace UnityEngine;

public class TextAsset : Object
{
    public TextAsset(string name, string text)
    {
        this.name = name;
        this.text = text;
    }

    public string text { get; }
}
