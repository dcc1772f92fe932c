/*
 * Yukon strategy: it accepts every patient without checking any field and always returns the same
 * fixed string, whatever the patient's data.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Interface;

namespace Pharmacy.DataContract.Generator
{
    internal class PhnYukonGenerator : IPhnProvinceGenerator
    {
        public bool IsAbleToGenerate(PatientDataContract patientDataContract)
        {
            return true;
        }

        public string Generate(PatientDataContract patientDataContract)
        {
            return "002XXXXXX";
        }
    }
}
