/*
 * Three DUR option states as short values, Default 0 through Excluded 2.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription.Enum
{
    [EnumResource(typeof(Ressource.Prescription.Enum.DUROptions))]
    public enum DUROptions : short
    {
        Default,
        Included,
        Excluded
    }
}
