/*
 * Lists the kinds of prescription link targets, with explicit codes 0 to 7.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription.Enum
{
    /// <summary>
    /// Qualified so it names the resource type, not this enum.
    /// </summary>
    [EnumResource(typeof(Ressource.Prescription.Enum.PrescriptionLinkedType))]
    public enum PrescriptionLinkedType
    {
        RxToRx = 0,
        ClinicalServiceToRx = 1,
        Incident = 2,
        CarePlanNote = 3,
        TaskItem = 4,
        Vaccination = 5,
        EmergencyDrugAdministration = 6,
        Order = 7
    }
}
