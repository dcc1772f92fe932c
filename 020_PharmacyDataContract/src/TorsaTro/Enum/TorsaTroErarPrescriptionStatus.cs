/*
 * Prescription outcomes as short values, UnSpecified 0 through Substituted 3; an unset field holds
 * UnSpecified.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.TorsaTro;

namespace Pharmacy.DataContract.TorsaTro.Enum
{
    [EnumResource(typeof(Ressource.TorsaTro.TorsaTroErarPrescriptionStatus))]
    public enum TorsaTroErarPrescriptionStatus : short
    {
        UnSpecified,
        Accepted,
        Declined,
        Substituted
    }
}
