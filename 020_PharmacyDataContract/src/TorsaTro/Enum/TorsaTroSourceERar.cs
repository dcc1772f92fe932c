/*
 * eRAR sources as short values; ESpace is explicitly 4, following Verbal at 3.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.TorsaTro;

namespace Pharmacy.DataContract.TorsaTro.Enum
{
    [EnumResource(typeof(Ressource.TorsaTro.TorsaTroSourceERar))]
    public enum TorsaTroSourceERar : short
    {
        Unspecified,
        PatientHealthPortal,
        Ivr,
        Verbal,
        ESpace = 4
    }
}
