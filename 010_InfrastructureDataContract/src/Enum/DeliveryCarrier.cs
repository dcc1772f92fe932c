using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Type de transporteur pour le service. 
    /// </summary>
    [EnumResource(typeof(Resources.Enum.DeliveryCarrier))]
    public enum DeliveryCarrier
    {
        /// <summary>
        /// Other is 0, the default, for a carrier that is not listed.
        /// </summary>
        Other = 0,

        CanadaPost = 1,

        Fedex = 2,
        Unknown = 3
    }
}
