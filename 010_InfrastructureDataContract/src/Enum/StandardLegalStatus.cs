/*
 * Legal status levels stored as a short, with text from the StandardLegalStatusRes resource.
 * Values run without gaps from 0 to 10, and GeneralPublic is the default.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof (StandardLegalStatusRes))]
    public enum StandardLegalStatus : short
    {
        GeneralPublic = 0,
        PrescriptionRequired = 1,
        TargetedSubstance = 2,
        Controlled = 3,
        ReportableControlled = 4,
        Narcotic = 5,
        ReportableNarcotic = 6,

        ExclusiveUse = 7,

        Authorized = 8,

        Restricted = 9,

        NonMarked = 10,
    }
}
