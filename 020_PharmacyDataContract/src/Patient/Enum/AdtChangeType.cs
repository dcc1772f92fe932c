/*
 * ADT change areas with implicit values 0 to 4; Phone is 0 and therefore the default.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient.Enum;

namespace Pharmacy.DataContract.Patient.Enum
{
    public enum AdtChangeType
    {
        Phone,
        Address,
        CoveragePlan,
        MedicalCondition,
        Allergy
    }
}
