using pvp;
using UnityEngine;

public class CollectionManager : SingletonCS<CollectionManager>
{
    public CollectActiveInfo CollectActivityInfo;

    // A newest id other than the saved one starts a new round of the collection activity.
    public void NewActJudge(GetActiveInfoRes res)
    {
        if (PlayerPrefs.GetInt("collect_act_id", 0) != res.newest_active_id)
        {
            PlayerPrefs.SetInt("collect_act_id", res.newest_active_id);
            Debug.Log("collection activity: new round " + res.newest_active_id);
        }
    }
}
