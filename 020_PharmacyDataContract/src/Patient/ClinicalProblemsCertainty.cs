/*
 * Certainty levels numbered 0 to 3, linked through EnumResource to its resource type. Undefined,
 * not Documented, is the default.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient.Enum;

namespace Pharmacy.DataContract.Patient
{
    [EnumResource(typeof(Ressource.Patient.Enum.ClinicalProblemsCertainty))]
    public enum ClinicalProblemsCertainty
    {
        Undefined = 0,
        Documented = 1,
        Potential = 2,
        Unconfirmed = 3
    }
}
