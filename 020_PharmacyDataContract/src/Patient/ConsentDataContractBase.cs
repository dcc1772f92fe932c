/*
 * Holds the fields common to patient consents: sync status, start, reminder and end dates,
 * patient, health professional and an optional on-behalf party. Clone creates a fresh instance and
 * CopyTo fills it. CopyTo is public so derived consents can call it to fill the base part of their
 * own instances. In the copy, Patient goes through ToDataContractBase, HealthProfessional and
 * OnBehalf are cloned, and null members stay null. Clone is virtual so derived types can return
 * their own type.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class ConsentDataContractBase : DataContractBase, ICloneable
    {
        [DataMember]
        public ConsentSyncStatus SyncStatus { get; set; }

        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime? ReminderDate { get; set; }

        [DataMember]
        public DateTime? EndDate { get; set; }

        [DataMember]
        public DataContractBase Patient { get; set; }

        [DataMember]
        public Guid HealthProfessionalUniqueId { get; set; }

        [DataMember]
        public HealthProfessionalDataContract HealthProfessional { get; set; }

        [DataMember]
        public PatientConsentOnBehalfDataContract OnBehalf { get; set; }

        public virtual object Clone()
        {
            ConsentDataContractBase consent = new ConsentDataContractBase();
            CopyTo(consent);
            return consent;
        }

        public void CopyTo(ConsentDataContractBase consent)
        {
            consent.UniqueId = UniqueId;
            consent.SyncStatus = SyncStatus;
            consent.StartDate = StartDate;
            consent.ReminderDate = ReminderDate;
            consent.EndDate = EndDate;
            consent.Patient = Patient == null ? null : Patient.ToDataContractBase();
            consent.HealthProfessionalUniqueId = HealthProfessionalUniqueId;
            consent.HealthProfessional = HealthProfessional == null ? null : (HealthProfessionalDataContract)HealthProfessional.Clone();
            consent.OnBehalf = OnBehalf == null ? null : (PatientConsentOnBehalfDataContract)OnBehalf.Clone();
        }
    }
}
