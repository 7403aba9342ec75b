using UnityEngine;

// No audio here: the effect is logged.
public class AudioMusicManager
{
    public static void PlayEffectByID(string id)
    {
        Debug.Log("play effect " + id);
    }
}
