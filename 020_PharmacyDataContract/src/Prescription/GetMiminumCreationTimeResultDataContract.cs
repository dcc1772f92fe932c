/*
 * Serializable result with a patient id and a non-nullable MinimumDate, which defaults to
 * DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class GetMiminumCreationTimeResultDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public DateTime MinimumDate { get; set; }

    }
}
