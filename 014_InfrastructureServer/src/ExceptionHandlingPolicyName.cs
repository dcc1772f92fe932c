namespace Infrastructure.Server
{
    public static class ExceptionHandlingPolicyName
    {
        public const string ServerFacade = "JALSAVAN_ServerFacade";
        public const string DisManager = "JALSAVAN_DisManager";
        public const string Server = "JALSAVAN_Server";
    }
}
