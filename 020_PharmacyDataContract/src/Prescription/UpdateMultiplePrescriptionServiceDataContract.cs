/*
 * Serializable batch request that pairs one patient identifier with an array of prescription
 * services and an array of signature changes, built on DataContractBase.
 */
using Infrastructure.DataContract;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class UpdateMultiplePrescriptionServiceDataContract : DataContractBase
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public PrescriptionServiceDataContract[] PrescriptionServices { get; set; }


        /// <summary>
        /// This array is separate from PrescriptionServices, and nothing here links an entry to a
        /// position in that array.
        /// </summary>
        [DataMember]
        public PrescriptionServiceSignatureChangedDataContract[] SignOffs { get; set; }


    }
}
