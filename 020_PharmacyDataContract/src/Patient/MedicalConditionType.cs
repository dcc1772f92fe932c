/*
 * Medical condition kinds numbered 0 to 5, linked through EnumResource to its resource type;
 * Undefined is the default.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient;

namespace Pharmacy.DataContract.Patient
{
    [EnumResource(typeof(Ressource.Patient.MedicalConditionType))]
    public enum MedicalConditionType
    {
        Undefined = 0,
        Acute = 1,
        Chronic = 2,
        NoKnownMedicalConditions = 3,
        Dementia = 4,
        Drg = 5
    }
}
