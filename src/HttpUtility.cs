/*
 * Sends POST requests to the game server through BestHTTP: a time query to <server>time, and
 * protobuf messages to <server>msg?cmd=<n>. Callbacks receive the response text or bytes on HTTP
 * 200 and null on any other status or a missing response, so callers detect failure by checking
 * for null. Both paths go through Send, which applies one timeout to connecting and to the whole
 * request.
 */
using System;
using System.Globalization;
using BestHTTP;
using Network;

public class HttpUtility : SingletonCS<HttpUtility>
{
    public HTTPRequest GetTimeHttp()
    {
        return new HTTPRequest(new Uri(ServerAdress.AllAddress + "time"), HTTPMethods.Post, null);
    }

    public static DateTime StrToDateTime(string text)
    {
        // Only the year-month-day hour:minute:second layout in 24-hour form is accepted; any other
        // text throws FormatException.
        return DateTime.ParseExact(text, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
    }

    // showLoading and retry belong to the game's loading mask and resend policy; the menus need neither.
    public void HttpRequestTime(int timeoutSeconds, bool showLoading, bool retry, Action<object> callback)
    {
        HTTPRequest request = GetTimeHttp();
        request.Callback = (req, res) => callback(res != null && res.StatusCode == 200 ? res.DataAsText : null);
        Send(request, timeoutSeconds);
    }

    public void HttpRequest(int timeoutSeconds, bool showLoading, bool retry, uint cmd, object req, Action<uint, byte[]> callback)
    {
        HTTPRequest request = new HTTPRequest(new Uri(ServerAdress.AllAddress + "msg?cmd=" + cmd), HTTPMethods.Post,
            (r, res) => callback(cmd, res != null && res.StatusCode == 200 ? res.Data : null));
        // The body is set after the request is built but before Send.
        request.RawData = PackCodec.Serialize(req);
        Send(request, timeoutSeconds);
    }

    void Send(HTTPRequest request, int timeoutSeconds)
    {
        request.ConnectTimeout = TimeSpan.FromSeconds(timeoutSeconds);
        request.Timeout = TimeSpan.FromSeconds(timeoutSeconds);
        request.Send();
    }
}
