/*
 * Item status numbered 0 to 3, linked through EnumResource to its resource type; Undefined is the
 * default.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient;

namespace Pharmacy.DataContract.Patient
{
    [EnumResource(typeof(Ressource.Patient.ClinicalInformationItemStatus))]
    public enum ClinicalInformationItemStatus
    {
        Undefined = 0,
        Active = 1,
        Inactive = 2,
        Hold = 3
    }
}
