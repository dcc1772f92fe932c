/*
 * Supplies fixed channel path strings; the fax paths are built from Prefix on each read, giving
 * /Saas/Fax/MessageEvent and /Saas/Fax/DeliveryStatus.
 */
namespace Infrastructure.Common.Notification
{
    public class MultiTenantChannel
    {
        public const string Prefix = "Saas";
        public const string PingChannelName = "/ping";

        public static string FaxMessageEvent => $"/{Prefix}/Fax/MessageEvent";
        public static string FaxDeliveryStatus => $"/{Prefix}/Fax/DeliveryStatus";
    }
}
