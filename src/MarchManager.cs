/*
 * Sends the saved march score to the server with a three-second timeout and logs whether a reply
 * arrived.
 */
using pvp;
using UnityEngine;

public class MarchManager : SingletonCS<MarchManager>
{
    public void ReHttpRequest()
    {
        CommitMarchScoreReq req = new CommitMarchScoreReq();
        req.score = PlayerPrefs.GetInt("march_score", 0);
        HttpUtility.Instance.HttpRequest(3, false, true, Cmd.CommitMarchScore, req, (cmd, data) =>
            Debug.Log(data != null ? "march score " + req.score + " committed" : "march score " + req.score + " commit failed"));
    }
}
