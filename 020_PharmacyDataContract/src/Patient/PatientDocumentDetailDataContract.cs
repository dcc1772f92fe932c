/*
 * One detail line of a patient document, holding references to its document and prescription plus
 * the prescription's Rx unique id and Rx number.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.Patient
{
    public class PatientDocumentDetailDataContract : DataContractBase
    {
        [DataMember]
        public DataContractBase PatientDocument { get; set; }

        [DataMember]
        public DataContractBase Prescription { get; set; }

        [DataMember]
        public Guid PrescriptionRxUniqueId { get; set; }

        [DataMember]
        public long PrescriptionRxNumber { get; set; }
    }
}
