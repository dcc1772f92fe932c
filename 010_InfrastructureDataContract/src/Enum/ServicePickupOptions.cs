using Infrastructure.DataContract.Attributes;
using ServicePickupOptionsRes = Infrastructure.DataContract.Resources.Enum.ServicePickupOptions;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Represents the different options to proceed with the configuration 'Convert to ticket if picked up'
    /// </summary>
    [EnumResource(typeof(ServicePickupOptionsRes))]
    public enum ServicePickupOptions
    {
        /// <summary>
        /// Always keep the default value from the user's configuration page.
        /// </summary>
        AskUserIfPickedUp = 0,
        /// <summary>
        /// Convert the prescription into a ticket when it is picked up even if it is not fully delivered.
        /// </summary>
        AutomaticPickup = 1
    }
}
