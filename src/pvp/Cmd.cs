namespace pvp
{
    // Command numbers of the client's server calls (HttpUtility.HttpRequest); the server stand-in uses them too.
    public static class Cmd
    {
        public const uint GetActiveInfo = 0x186DC;
        public const uint QueryQQActive = 0x186DE;
        public const uint CommitMarchScore = 0x186E0;
    }
}
