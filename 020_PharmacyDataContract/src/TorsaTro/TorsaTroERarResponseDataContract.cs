/*
 * Full detail of one ERar: patient, clinic, dates, state, urgency, source, physicians, request and
 * reply comments, signed flag, and all prescription items, sent and answered alike in a single
 * list. The computed ERarPrescriptionsReplyResponse regroups that list into sent and answer pairs;
 * having no DataMember, it is not transmitted and is rebuilt from Prescriptions wherever it is
 * read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TorsaTro.Enum;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroERarResponseDataContract : DataContractBase
    {
        [DataMember]
        public string ERarOid { get; set; }

        [DataMember]
        public PatientDataContract Patient { get; set; }

        [DataMember]
        public EstablishmentDataContract Clinic { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public TorsaTroERarState State { get; set; }

        [DataMember]
        public TorsaTroERarUrgency Urgency { get; set; }

        [DataMember]
        public TorsaTroSourceERar Source { get; set; }

        [DataMember]
        public DateTime LastStateChange { get; set; }

        [DataMember]
        public HealthProfessionalDataContract RequestPhysician { get; set; }

        [DataMember]
        public HealthProfessionalDataContract ReplyPhysician { get; set; }

        [DataMember]
        public List<TorsaTroERarPrescriptionItemDataContract> Prescriptions { get; set; }

        [DataMember]
        public String RequestComment { get; set; }

        [DataMember]
        public String ReplyComment { get; set; }

        [DataMember]
        public Boolean Signed { get; set; }

        /// <summary>
        /// Builds a new list on every get, so changes to the returned pairs are not kept.
        /// Prescriptions must not be null, or the Where call throws.
        /// </summary>
        public List<TorsaTroERarPrescriptionReplyResponseDataContract> ERarPrescriptionsReplyResponse
        {
            get
            {
                var allERarPrescriptionsReply = new List<TorsaTroERarPrescriptionReplyResponseDataContract>();

                // Each item with IsAnswer false starts one pair carrying this ERar's State; answer
                // items never start a pair.
                foreach (var prescription in Prescriptions.Where(i=>!i.IsAnswer).Select(torsaTroERarPrescriptionDataContract => new TorsaTroERarPrescriptionReplyResponseDataContract()
                    {
                        SentPrescription = torsaTroERarPrescriptionDataContract,
                        ERarState = State
                    }))
                {
                    // Example: sent A and answer B both with PharmacyPrescriptionOid "X", and sent
                    // C with "Y": A pairs with B and C gets null. Only the first matching answer
                    // is used, and a sent item with a null oid matches an answer whose oid is also
                    // null.
                    prescription.ReceivedPrescription = Prescriptions.FirstOrDefault(i => i.IsAnswer && i.PharmacyPrescriptionOid == prescription.SentPrescription.PharmacyPrescriptionOid);
                    allERarPrescriptionsReply.Add(prescription);
                }

                return allERarPrescriptionsReply;
            }

        }
    }
}
