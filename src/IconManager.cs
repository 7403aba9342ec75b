using UnityEngine;

// Icons are blank placeholder sprites named after the image.
public class IconManager
{
    static IconManager m_instance;
    public static IconManager Instance => m_instance ??= new IconManager();

    public Sprite GetSpriteByImgName(string name) => new Sprite(name);
}
