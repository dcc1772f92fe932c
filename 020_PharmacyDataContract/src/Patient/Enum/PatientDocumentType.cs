/*
 * Four patient document kinds, numbered 0 to 3 in declaration order.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient.Enum;

namespace Pharmacy.DataContract.Patient.Enum
{
    /// <summary>
    /// Qualified so it names the resource type, not this enum.
    /// </summary>
    [EnumResource(typeof(Ressource.Patient.Enum.PatientDocumentType))]
    public enum PatientDocumentType
    {
        RefillAuthorization,
        PrescriptionList,
        AuthorizationRequest,
        ProfessionalCommunication
    }
}
