/*
 * Serializable holder for a prescription's third-party special considerations and its applicable
 * coverage cards, with each collection validated element by element.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class RxThirdPartySpecialConsiderations
    {
        /// <summary>
        /// ObjectCollectionValidator checks each element against its own type's rules, so one
        /// invalid element fails validation of this object.
        /// </summary>
        [DataMember]
        [ObjectCollectionValidator]
        public ThirdPartySpecialConsiderationDataContract[] SpecialConsiderations { get; set; }

        [DataMember]
        [ObjectCollectionValidator]
        public IEnumerable<PatientCardDataContract> ApplicableCoverageCards { get; set; }
    }
}
