/*
 * Fallback strategy for provinces without a rule. It always reports it cannot generate, and
 * returns an empty string if called anyway.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Interface;
using System;

namespace Pharmacy.DataContract.Generator
{
    internal class PhnNoneGenerator : IPhnProvinceGenerator
    {
        public bool IsAbleToGenerate(PatientDataContract patientDataContract)
        {
            return false;
        }

        public string Generate(PatientDataContract patientDataContract)
        {
            return String.Empty;
        }
    }
}
