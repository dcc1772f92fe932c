/*
 * Summary view of one ERar: its oid, the patient's first and last names, dates, state, urgency,
 * the requesting and replying physicians, and its prescription items. Unlike
 * TorsaTroERarResponseDataContract, it keeps just the patient's names instead of a full patient
 * contract and has no clinic, source, comments or signed flag.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.TorsaTro.Enum;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroERarHeaderResponseDataContract : DataContractBase
    {
        [DataMember]
        public string ERarOid { get; set; }

        [DataMember]
        public string PatientFirstName { get; set; }
        
        [DataMember]
        public string PatientLastName { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public TorsaTroERarState State { get; set; }

        [DataMember]
        public TorsaTroERarUrgency Urgency { get; set; }

        /// <summary>
        /// LastStateChange is a timestamp separate from Date; both are non-nullable, so an unset
        /// one holds DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime LastStateChange { get; set; }

        [DataMember]
        public HealthProfessionalDataContract RequestPhysician { get; set; }

        [DataMember]
        public HealthProfessionalDataContract ReplyPhysician { get; set; }

        [DataMember]
        public List<TorsaTroERarPrescriptionItemDataContract> Prescriptions { get; set; }
    }
}
