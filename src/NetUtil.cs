/*
 * Asks the server for one activity's info through the GetActiveInfo command; the callback receives
 * the raw reply bytes, or null on failure.
 */
using System;
using pvp;

public class NetUtil : SingletonCS<NetUtil>
{
    // activeType: 1 collection activity, 2 turntable activity.
    public void GetActivityState(Action<uint, byte[]> callback, int activeType, int timeoutSeconds, bool showLoading)
    {
        GetActiveInfoReq req = new GetActiveInfoReq();
        req.type = activeType;
        // Parsing the reply bytes is left to the callback.
        HttpUtility.Instance.HttpRequest(timeoutSeconds, showLoading, true, Cmd.GetActiveInfo, req, callback);
    }
}
