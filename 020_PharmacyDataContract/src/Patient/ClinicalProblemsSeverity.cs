/*
 * Severity numbered 0 to 5, linked through EnumResource to its resource type. Unknown 4 sits
 * between Severe 3 and Fatal 5, so the numbers do not rank severity.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient.Enum;

namespace Pharmacy.DataContract.Patient
{
    [EnumResource(typeof(Ressource.Patient.Enum.ClinicalProblemsSeverity))]
    public enum ClinicalProblemsSeverity
    {
        Undefined = 0,
        Mild = 1,
        Moderate = 2,
        Severe = 3,
        Unknown = 4,
        Fatal = 5
    }
}
