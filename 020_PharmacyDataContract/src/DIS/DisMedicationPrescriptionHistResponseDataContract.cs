/*
 * Response to a prescription history query: the history list, checked as an object by the
 * Enterprise Library validator, plus an RxDisNumber string.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisMedicationPrescriptionHistResponseDataContract : Infrastructure.DataContract.DataContractBase
    {
        [DataMember]
        [ObjectValidator(MessageTemplate = "ObjectValidator")]
        public DisMedicationPrescriptionHistListDataContract Result { get; set; }

        [DataMember]
        public string RxDisNumber { get; set; }
    }
}
