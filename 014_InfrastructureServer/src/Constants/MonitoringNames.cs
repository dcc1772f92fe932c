namespace Infrastructure.Server.Constants
{
    public static class MonitoringNames
    {
        public const string CdmService = "CdmService";
        public const string UssService = "UssService";
        public const string CommerceService = "PharmacyCommerceService";
    }
}
