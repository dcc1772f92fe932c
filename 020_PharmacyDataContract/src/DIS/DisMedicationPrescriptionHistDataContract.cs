/*
 * Holds one entry of a prescription's DIS history: action code, reason, effective and author
 * times, the authoring person or application, licence identifiers, professional type and
 * description, and an id linking it to issue management. Copying is split in two. Clone() creates
 * a new instance and fills it through Clone(ref). The history list type's Clone calls Clone() once
 * for each entry.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Interface;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisMedicationPrescriptionHistDataContract : IDataContract, ICloneable
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string ReasonCode { get; set; }

        [DataMember]
        public StringDataContract ReasonCodeString { get; set; }

        [DataMember]
        public string ReasonOriginalText { get; set; }

        [DataMember]
        public string EffectiveTime { get; set; }

        [DataMember]
        public string AuthorTime { get; set; }

        [DataMember]
        public string AuthorAssignedPerson { get; set; }

        [DataMember]
        public string AuthorAssignedApplication { get; set; }

        [DataMember]
        public string LicenceId { get; set; }

        [DataMember]
        public string DisLicenseId { get; set; }

        [DataMember]
        public string AuthorProfessionalType { get; set; }

        [DataMember]
        public StringDataContract AuthorProfessionalTypeText { get; set; }

        [DataMember]
        public StringDataContract Description { get; set; }

        /// <summary>
        /// Identifier tying this entry to an issue management record; being a Guid, it is copied by
        /// value in Clone.
        /// </summary>
        [DataMember]
        public Guid IssueManagementUniqueId { get; set; }

        /// <summary>
        /// Copies this entry's values onto an existing instance by plain assignment, so the target
        /// must already be non-null; only the target's members are set, never the variable itself.
        /// </summary>
        public void Clone(ref DisMedicationPrescriptionHistDataContract disMedicationPrescriptionHist)
        {
            disMedicationPrescriptionHist.Code = Code;
            disMedicationPrescriptionHist.EffectiveTime = EffectiveTime;
            disMedicationPrescriptionHist.AuthorTime = AuthorTime;
            disMedicationPrescriptionHist.AuthorAssignedPerson = AuthorAssignedPerson;
            disMedicationPrescriptionHist.AuthorProfessionalType = AuthorProfessionalType;
            disMedicationPrescriptionHist.AuthorProfessionalTypeText = AuthorProfessionalTypeText;
            disMedicationPrescriptionHist.Description = Description;
            disMedicationPrescriptionHist.LicenceId = LicenceId;
            disMedicationPrescriptionHist.ReasonCode = ReasonCode;
            disMedicationPrescriptionHist.ReasonCodeString = ReasonCodeString;
            disMedicationPrescriptionHist.IssueManagementUniqueId = IssueManagementUniqueId;
        }

        /// <summary>
        /// Virtual so a derived history type can return its own type. Here a fresh instance is
        /// filled by Clone(ref) and returned as object. Callers cast it back, as the list's Clone
        /// does with Cast.
        /// </summary>
        public virtual object Clone()
        {
            var history = new DisMedicationPrescriptionHistDataContract();
            Clone(ref history);
            return history;
        }
    }
}
