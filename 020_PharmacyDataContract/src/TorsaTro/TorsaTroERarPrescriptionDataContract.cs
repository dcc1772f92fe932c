/*
 * Links one prescription to an ERar through ErarOID, with the prescription's type and status
 * within that ERar.
 */
using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;
using Infrastructure.DataContract;
using Pharmacy.DataContract.TorsaTro.Enum;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroERarPrescriptionDataContract : DataContractBase
    {
        [DataMember]
        public string ErarOID { get; set; }

        [DataMember]
        public Guid PrescriptionUniqueId { get; set; }

        /// <summary>
        /// Has no DataMember, so PrescriptionId is left out of serialization; only
        /// PrescriptionUniqueId is sent.
        /// </summary>
        public long PrescriptionId { get; set; }

        [DataMember]
        public TorsaTroERarPrescriptionType TorsaTroERarPrescriptionType { get; set; }

        [DataMember]
        public TorsaTroErarPrescriptionStatus ErarPrescriptionStatus { get; set; }
    }
}
