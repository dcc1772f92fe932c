/*
 * Ways to send a pharmacy link pairing code; EnumResource ties each value to its display text.
 */
using Infrastructure.DataContract.Attributes;

namespace Pharmacy.Presentation.Module.Patient.Enum
{
    [EnumResource(typeof(Pharmacy.Presentation.Module.Patient.Resources.Enum.PharmacyLinkPairingCodeMethod))]
    public enum PharmacyLinkPairingCodeMethod
    {
        Leaflet,
        Email
    }
}
