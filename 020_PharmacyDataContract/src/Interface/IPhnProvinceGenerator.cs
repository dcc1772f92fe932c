/*
 * Extends IGenerator with a yes-or-no capability check and a Generate that returns a string, both
 * taking a PatientDataContract.
 */
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Interface
{
    public interface IPhnProvinceGenerator : IGenerator
    {
        bool IsAbleToGenerate(PatientDataContract patientDataContract);
        string Generate(PatientDataContract patientDataContract);
    }
}
