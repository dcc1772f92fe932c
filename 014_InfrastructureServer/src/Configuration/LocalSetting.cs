namespace Infrastructure.Server.Configuration
{
    public static class LocalSetting
    {
        public const string SignalRDisconnectTimeout = "SignalRDisconnectTimeout";
    }
}
