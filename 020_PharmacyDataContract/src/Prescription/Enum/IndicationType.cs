using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum IndicationType : short
    {
        /// <summary>
        /// Diagnosis is 0, so an unset indication reads as Diagnosis.
        /// </summary>
        Diagnosis,
        Symptom,
        Other,
        /// <summary>
        /// The indication of a prescription written at the pharmacy.
        /// </summary>
        Local = 3,
        Coded = 4
    }
}
