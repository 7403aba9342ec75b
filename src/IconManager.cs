using UnityEngine;

// Icons are blank placeholder sprites named after the image.
public class IconManager : SingletonCS<IconManager>
{
    public Sprite GetSpriteByImgName(string name)
    {
        return new Sprite(name);
    }
}
