/*
 * Long-service justification reasons numbered 0 to 4, linked through EnumResource to
 * PillboxJustificationLongServiceReasonRes; Undefined is the default.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient;

namespace Pharmacy.DataContract.Patient
{
    [EnumResource(typeof(PillboxJustificationLongServiceReasonRes))]
    public enum PillboxJustificationLongServiceReason
    {
        Undefined = 0,
        PatientTempLeftHome = 1,
        ExceptionalIsolation = 2,
        ExceptionalDistance = 3,
        Other = 4
    }
}
