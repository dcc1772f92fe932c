/*
 * Serializable query input naming one patient, a list of prescription Guids and the duration
 * period used for the calculation.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class GetTherapeuticComplianceForPatientDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// The contract itself does not reject a null or empty list.
        /// </summary>
        [DataMember]
        public List<Guid> PrescriptionIdentifiers { get; set; }
      
        [DataMember]
        public DurationPeriod CalculationDurationPeriod { get; set; }
    }
}
