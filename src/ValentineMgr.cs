/*
 * Logs a line, then clones the ValentineActivity prefab from Resources into the scene.
 */
using UnityEngine;

public class ValentineMgr : SingletonCS<ValentineMgr>
{
    public void ShowUI()
    {
        Debug.Log("valentine: show activity");
        Object.Instantiate(Resources.Load("PreLoadUI/ValentineActivity"));
    }
}
