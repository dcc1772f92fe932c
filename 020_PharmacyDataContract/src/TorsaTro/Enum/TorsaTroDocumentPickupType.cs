/*
 * Pickup modes as short values, NA 0 through Delivery 3; NA is the default.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.TorsaTro;

namespace Pharmacy.DataContract.TorsaTro.Enum
{
    [EnumResource(typeof(Ressource.TorsaTro.TorsaTroDocumentPickupType))]
    public enum TorsaTroDocumentPickupType : short
    {
        NA,
        Delayed,
        Pickup,
        Delivery
    }
}
