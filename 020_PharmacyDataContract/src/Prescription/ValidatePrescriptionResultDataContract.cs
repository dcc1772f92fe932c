/*
 * Serializable validation result holding a prescription service and a ValidationJalsavanError as
 * data members, with no logic.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Error;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class ValidatePrescriptionResultDataContract
    {
        [DataMember]
        public PrescriptionServiceDataContract PrescriptionServiceInError { get; set; }

        [DataMember]
        public ValidationJalsavanError ValidationJalsavanError { get; set; }
    }
}
