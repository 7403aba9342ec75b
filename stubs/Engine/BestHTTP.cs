// Stand-in for the BestHTTP plugin: a request is sent at once, synchronously, through HttpClient.
using System;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Text;

namespace BestHTTP
{
    public enum HTTPMethods { Get, Post }

    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    public class HTTPResponse
    {
        public int StatusCode;
        public byte[] Data;
        public string DataAsText { get { return Encoding.UTF8.GetString(Data); } }
    }

    public class HTTPRequest
    {
        static ConcurrentDictionary<(TimeSpan, TimeSpan), HttpClient> s_clients = new ConcurrentDictionary<(TimeSpan, TimeSpan), HttpClient>();

        public Uri Uri;
        public HTTPMethods MethodType;
        public TimeSpan ConnectTimeout = TimeSpan.FromSeconds(20);
        public TimeSpan Timeout = TimeSpan.FromSeconds(60);
        public OnRequestFinishedDelegate Callback;
        public byte[] RawData;

        public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
        {
            Uri = uri;
            MethodType = methodType;
            Callback = callback;
        }

        public void Send()
        {
            HTTPResponse response = null;
            try
            {
                HttpClient client = s_clients.GetOrAdd((ConnectTimeout, Timeout), t =>
                    new HttpClient(new SocketsHttpHandler { ConnectTimeout = t.Item1 }) { Timeout = t.Item2 });
                HttpRequestMessage message = new HttpRequestMessage(MethodType == HTTPMethods.Post ? HttpMethod.Post : HttpMethod.Get, Uri);
                if (RawData != null)
                    message.Content = new ByteArrayContent(RawData);
                using (HttpResponseMessage reply = client.Send(message))
                    response = new HTTPResponse { StatusCode = (int)reply.StatusCode, Data = reply.Content.ReadAsByteArrayAsync().Result };
            }
            catch (Exception)
            {
            }
            // Any failure, a timeout included, reaches the callback as a null response, and unlike
            // BestHTTP no request state or exception is kept to tell why.
            if (Callback != null)
                Callback(this, response);
        }
    }
}
