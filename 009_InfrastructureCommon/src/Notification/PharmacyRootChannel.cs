/*
 * Holds fixed channel paths: one for pharmacy registration, and three under /PharmacyRoot for
 * agent subscriptions, agent reboot and dispenser inventory.
 */
namespace Infrastructure.Common.Notification
{
    public class PharmacyRootChannel
    {
        public const string RegistrationChannel = "/Pharmacy/Register";
        public const string RetrieveAgentSubscriptionsChannel = "/PharmacyRoot/GetSubscriptions/Agent";
        public const string RebootAgentChannel = "/PharmacyRoot/Reboot/Agent";
        public const string DispenserInventoryChannel = "/PharmacyRoot/Dispenser/RequestInventory";
    }
}
