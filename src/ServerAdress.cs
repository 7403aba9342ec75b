using System;

public class ServerAdress
{
    // The game server's address; this machine by default (start stubs/GameServer there).
    public static string AllAddress = Environment.GetEnvironmentVariable("GAME_SERVER") ?? "http://127.0.0.1:18080/";
}
