/*
 * Who reported an item, numbered 0 to 4 and linked through EnumResource to its resource type;
 * Undefined is the default.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient;

namespace Pharmacy.DataContract.Patient
{
    [EnumResource(typeof(Ressource.Patient.ReporterType))]
    public enum ReporterType
    {
        Undefined = 0,
        Patient = 1,
        HealthcareProvider = 2,
        Guardian = 3,
        Inferred = 4
    }
}
