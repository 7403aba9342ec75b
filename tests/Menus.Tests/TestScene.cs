/*
 * Reset points ServerAdress at a port nothing is bound to, so every request fails until Server()
 * switches it to the shared server's URL. Server starts the game server once for the whole run and
 * afterwards only swaps its options. Run captures what player commands print, and the lookups read
 * objects by scene path.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Shared by the tests: a fresh save and an empty scene, the player's commands, and one game server
// stand-in started in-process on a free loopback port.
static class TestScene
{
    static GameServer m_server;
    /// <summary>
    /// The port is chosen once, on first use of the class, and kept for the shared server.
    /// </summary>
    static string m_serverUrl = "http://127.0.0.1:" + FreePort() + "/";

    public static void Reset()
    {
        // The save file name carries the process id, so separate test processes do not share one
        // save.
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "menus-tests-" + System.Environment.ProcessId + ".json");
        PlayerPrefs.DeleteAll();
        UnityPlayer.Reset();
        // A newly probed port is released at once, so requests to it get no reply.
        ServerAdress.AllAddress = "http://127.0.0.1:" + FreePort() + "/";
        GlobalData.m_firstLogin = false;
        GlobalData.m_inGame = true;
    }

    public static GameServerOptions Server()
    {
        if (m_server == null)
            m_server = GameServer.Start(m_serverUrl, new GameServerOptions());
        ServerAdress.AllAddress = m_serverUrl;
        // Each call replaces the options so settings from an earlier test do not carry over; the
        // object returned is the server's own m_options.
        m_server.m_options = new GameServerOptions();
        return m_server.m_options;
    }

    /// <summary>
    /// Needs Server() to have run first; before that m_server is null.
    /// </summary>
    public static System.Collections.Generic.List<int> MarchScores => m_server.m_marchScores;

    static int FreePort()
    {
        // Binding port 0 lets the system pick a free port, which is read back and then released.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    // Runs player commands and returns what they printed.
    public static string Run(params string[] lines)
    {
        TextWriter console = System.Console.Out;
        StringWriter output = new StringWriter();
        System.Console.SetOut(output);
        try
        {
            foreach (string line in lines)
                UnityPlayer.Execute(line);
        }
        finally
        {
            // Restored in finally so a command that throws does not leave the console captured for
            // later tests.
            System.Console.SetOut(console);
        }
        return output.ToString();
    }

    public static GameObject Find(string path) => GameObject.Search(path);
    public static bool On(string path) => Find(path).activeSelf;
    public static string Text(string path) => Find(path).GetComponent<UnityEngine.UI.Text>().text;
    public static bool Interactable(string path) => Find(path).GetComponent<UnityEngine.UI.Button>().interactable;
}
