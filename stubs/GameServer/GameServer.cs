// Stand-in for the game server: answers the client's time, activity, QQ and march score calls over HTTP.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Network;
using ProtoBuf;
using pvp;

public class GameServer
{
    public const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

    public GameServerOptions m_options;
    public List<int> m_marchScores = new List<int>();
    HttpListener m_listener = new HttpListener();

    public static GameServer Start(string prefix, GameServerOptions options)
    {
        GameServer server = new GameServer();
        server.m_options = options;
        server.m_listener.Prefixes.Add(prefix);
        server.m_listener.Start();
        new Thread(server.Listen) { IsBackground = true }.Start();
        return server;
    }

    public void Stop()
    {
        m_listener.Close();
    }

    void Listen()
    {
        while (true)
        {
            HttpListenerContext context;
            try { context = m_listener.GetContext(); }
            catch (Exception) { return; }
            try { Answer(context); }
            catch (Exception e) { Console.WriteLine("game server: " + e.Message); }
        }
    }

    void Answer(HttpListenerContext context)
    {
        string path = context.Request.Url.AbsolutePath;
        byte[] reply = null;
        if (path.EndsWith("/time"))
            reply = Encoding.UTF8.GetBytes(m_options.Now.ToString(TimeFormat, CultureInfo.InvariantCulture));
        else if (path.EndsWith("/msg"))
        {
            uint cmd;
            uint.TryParse(context.Request.QueryString["cmd"], out cmd);
            object res = Reply(cmd, context.Request.InputStream);
            if (res != null)
                reply = PackCodec.Serialize(res);
        }
        context.Response.StatusCode = reply != null ? 200 : 404;
        if (reply != null)
            context.Response.OutputStream.Write(reply, 0, reply.Length);
        context.Response.Close();
    }

    object Reply(uint cmd, Stream body)
    {
        switch (cmd)
        {
            case Cmd.GetActiveInfo:
                GetActiveInfoRes info = new GetActiveInfoRes();
                if (Serializer.Deserialize<GetActiveInfoReq>(body).type == 1)
                {
                    info.collect_info = new CollectActiveInfo { state = m_options.m_collectState };
                    info.newest_active_id = m_options.m_collectId;
                }
                else
                {
                    info.turntable_info = new TurntableActiveInfo { state = m_options.m_turnState };
                    info.newest_active_id = m_options.m_turnId;
                }
                return info;
            case Cmd.QueryQQActive:
                QueryQQActiveRes qq = new QueryQQActiveRes { state = m_options.m_qqState };
                qq.activeinfo = new QQActiveInfo { cur_timestamp = new DateTimeOffset(m_options.Now).ToUnixTimeSeconds() };
                return qq;
            case Cmd.CommitMarchScore:
                int score = Serializer.Deserialize<CommitMarchScoreReq>(body).score;
                lock (m_marchScores)
                    m_marchScores.Add(score);
                Console.WriteLine("march score " + score);
                return new CommitMarchScoreRes();
        }
        return null;
    }

    public static int Main(string[] args)
    {
        string url = Environment.GetEnvironmentVariable("GAME_SERVER") ?? "http://127.0.0.1:18080/";
        GameServerOptions options = new GameServerOptions();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            string value = args[i + 1];
            switch (args[i])
            {
                case "--url": url = value; break;
                case "--clock": options.SetClock(DateTime.ParseExact(value, TimeFormat, CultureInfo.InvariantCulture)); break;
                case "--collect-state": options.m_collectState = int.Parse(value); break;
                case "--collect-id": options.m_collectId = int.Parse(value); break;
                case "--turn-state": options.m_turnState = int.Parse(value); break;
                case "--turn-id": options.m_turnId = int.Parse(value); break;
                case "--qq-state": options.m_qqState = int.Parse(value); break;
                default:
                    Console.WriteLine("unknown option " + args[i]);
                    return 1;
            }
        }
        Start(url, options);
        Console.WriteLine("game server stand-in on " + url + " (stops when stdin closes or on Ctrl+C)");
        Console.In.ReadToEnd();
        return 0;
    }
}
