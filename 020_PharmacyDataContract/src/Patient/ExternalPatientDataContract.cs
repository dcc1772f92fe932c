/*
 * Links a patient to a record in an external system and carries that link's sync, exclusion,
 * confirmation and deletion state plus the patient name fields kept for the external side. Only
 * members marked DataMember go through data contract serialization, so the byte payloads and the
 * queued flag stay local to the process. Clone() builds an empty instance and fills it through
 * Clone(target), which copies field by field. It gives the copy its own FullPatient but shares the
 * Patient reference and the keyword list with the source.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.Common.Search;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.ExternalSystem.Enum;
using Infrastructure.DataContract.Validator;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    [UssIncluded(Name = "ExternalPatient")]
    public class ExternalPatientDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        [UssIncluded(Name = "Patient")]
        public DataContractBase Patient { get; set; }

        [DataMember]
        public PatientDataContract FullPatient { get; set; }

        /// <summary>
        /// Its validator limits the key to 200 characters.
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(200)]
        [UssIncluded(Name = "PatientKey")]
        public string PatientKey { get; set; }

        [DataMember]
        [UssIncluded(Name = "SyncIndicator")]
        public bool? SyncIndicator { get; set; }

        [DataMember]
        [UssIncluded(Name = "SyncDateTime")]
        public DateTime? SyncDateTime { get; set; }

        [DataMember]
        [UssIncluded(Name = "Excluded")]
        public bool? Excluded { get; set; }

        [DataMember]
        [UssIncluded(Name = "ExternalSystem")]
        public ExternalSystems ExternalSystem { get; set; }

        [DataMember]
        [UssIncluded(Name = "ListItemUniqueId")]
        public Guid? ListItemUniqueId { get; set; }

        [DataMember]
        [UssIncluded(Name = "AddToDisRequested")]
        public bool AddToDisRequested { get; set; }

        /// <summary>
        /// This member has no DataMember, so data contract serialization skips it, and neither
        /// Clone overload copies it; a cloned instance holds null here. The same holds for
        /// ExtendedDataDateTime and RxSummaryData.
        /// </summary>
        public byte[] ExtendedData { get; set; }

        public DateTime? ExtendedDataDateTime { get; set; }

        public byte[] RxSummaryData { get; set; }

        [DataMember]
        [UssIncluded(Name = "SystemIndex")]
        public Guid? SystemIndex { get; set; }

        /// <summary>
        /// This member is not serialized, but Clone(target) copies it, so it survives in-memory
        /// cloning and not a service round trip.
        /// </summary>
        public bool? DisAddPatientIsQueued { get; set; }
        
        [DataMember]
        public string DisPatientLastName { get; set; }

        [DataMember]
        public string DisPatientFirstName { get; set; }

        [DataMember]
        public int TenantId { get; set; }
        
        [DataMember]
        public DateTime? Deleted { get; set; }

        [DataMember]
        public DateTime? ConfirmationDate { get; set; }

        [DataMember]
        public List<SearchKeyword> UsedSearchKeywords { get; set; }

	    /// <summary>
	    /// Delegates to Clone(target) so that both overloads copy exactly the same members.
	    /// </summary>
	    public object Clone()
	    {
            var externalPatientDataContract = new ExternalPatientDataContract();
            Clone(externalPatientDataContract);
            return externalPatientDataContract;
	    }

        /// <summary>
        /// Overwrites every copied member of the given target, including Id and UniqueId.
        /// ExtendedData, ExtendedDataDateTime and RxSummaryData are not assigned, so the target
        /// keeps whatever it already held in those.
        /// </summary>
        public void Clone(ExternalPatientDataContract externalPatient)
        {
	        externalPatient.Id = Id;
            externalPatient.UniqueId = UniqueId;
            // The same Patient object is assigned, so changing the clone's Patient also changes
            // the source's.
            externalPatient.Patient = Patient;
            // FullPatient is cloned so that edits to the copy's patient do not reach the source;
            // null stays null.
            externalPatient.FullPatient = FullPatient == null ? null : (PatientDataContract)FullPatient.Clone();
            externalPatient.PatientKey = PatientKey;
            externalPatient.SyncIndicator = SyncIndicator;
            externalPatient.SyncDateTime = SyncDateTime;
            externalPatient.Excluded = Excluded;
            externalPatient.ExternalSystem = ExternalSystem;
            externalPatient.ListItemUniqueId = ListItemUniqueId;
            externalPatient.AddToDisRequested = AddToDisRequested;
            externalPatient.SystemIndex = SystemIndex;
            externalPatient.DisAddPatientIsQueued = DisAddPatientIsQueued;
            externalPatient.DisPatientLastName = DisPatientLastName;
            externalPatient.DisPatientFirstName = DisPatientFirstName;
            externalPatient.TenantId = TenantId;
            externalPatient.Deleted = Deleted;
            externalPatient.ConfirmationDate = ConfirmationDate;
            // The list reference is shared, so adding a keyword through either instance shows up
            // in both.
            externalPatient.UsedSearchKeywords = UsedSearchKeywords;
        }
    }
}
