/*
 * Base serializable contract for one clinical information entry on a patient: name, coded item,
 * status, note, informant, and the audit fields inherited from DataEntryDataContract. A computed
 * flag, IsBindToVigilance, reports whether the item links to a coded entry, and System reports the
 * source as Local unless a subclass overrides it. Cloning goes through the public Clone(target)
 * copier, which derived contracts call via base.Clone before copying their own fields. The virtual
 * Clone() chooses the concrete type to create.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Interface;
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Validator;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    [UssIncluded(Name = "ClinicalInformationItem")]
    public class ClinicalInformationItemDataContract : DataEntryDataContract, ICloneable<ClinicalInformationItemDataContract>, IDisDataContract, IPatientProfileInfoWithNote
    {
        [DataMember]
        [UssIncluded(Name = "Name")]
        public string Name { get; set; }

        [DataMember]
        [UssIncluded(Name = "ItemCode")]
        public DataContractBase ItemCode { get; set; }

        [DataMember]
        [ValidEnumValidator]
        [UssIncluded(Name = "Status")]
        public ClinicalInformationItemStatus Status { get; set; }

        [DataMember]
        [UssIncluded(Name = "IsFromCdm")]
        public bool IsFromCdm { get; set; }

        [DataMember]
        public NoteDataContract Note { get; set; }

        [DataMember]
        public DataContractBase PatientId { get; set; }

        [DataMember]
        [ValidEnumValidator]
        public MergeFlag MergeFlag { get; set; }

        [DataMember]
        public string DisNumber { get; set; }

        [DataMember]
        public string DisUndoMessageId { get; set; }

        [DataMember]
        public bool IsSetAsOfflineMode { get; set; }

        [DataMember]
        [ObjectValidator]
        [UssIncluded(Name = "Informant")]
        public InformantDataContract Informant { get; set; }

        /// <summary>
        /// True only when IsFromCdm is set and ItemCode has a non-empty UniqueId. For example,
        /// IsFromCdm true with a null ItemCode, or with one whose UniqueId is Guid.Empty, gives
        /// false. It has no DataMember, so it is recomputed from the serialized fields rather than
        /// sent.
        /// </summary>
        public bool IsBindToVigilance
        {
            get
            {
                return IsFromCdm && ItemCode != null && ItemCode.UniqueId != Guid.Empty;
            }
        }

        /// <summary>
        /// Virtual so that derived contracts can report another information system; this type
        /// always answers Local.
        /// </summary>
        public virtual InformationSystem System
        {
            get
            {
                return InformationSystem.Local;
            }
        }

        /// <summary>
        /// Lacks DataMember, so DataContractSerializer does not carry it, and Clone does not copy
        /// it either.
        /// </summary>
        public Infrastructure.DataContract.Common.StringDataContract LocalizedName
        {
            get;
            set;
        }

        /// <summary>
        /// Copies into an existing instance. Nested contracts get fresh copies: ItemCode through
        /// the DataContractBase copy constructor and PatientId through ToDataContractBase. Strings,
        /// enums and dates are assigned directly. MergeFlag and LocalizedName are not copied, so
        /// the target keeps its own values for them.
        /// </summary>
        public void Clone(ClinicalInformationItemDataContract clinicalInformationItem)
        {
            clinicalInformationItem.Id = Id;
            clinicalInformationItem.UniqueId = UniqueId;
            clinicalInformationItem.Name = Name;
            clinicalInformationItem.IsSetAsOfflineMode = IsSetAsOfflineMode;
            clinicalInformationItem.ItemCode = ItemCode != null ? new DataContractBase(ItemCode) : null;
            clinicalInformationItem.Status = Status;
            clinicalInformationItem.IsFromCdm = IsFromCdm;
            clinicalInformationItem.Note = this.Note != null ? Note.Clone() as NoteDataContract : null;
            clinicalInformationItem.PatientId = PatientId != null ? PatientId.ToDataContractBase() : null;
            clinicalInformationItem.Creation = Creation;
            clinicalInformationItem.CreationUserIdentifier = CreationUserIdentifier != null ? CreationUserIdentifier.Clone() as UserIdentifierDataContract : null;
            clinicalInformationItem.Modification = Modification;
            clinicalInformationItem.ModificationUserIdentifier = ModificationUserIdentifier != null ? ModificationUserIdentifier.Clone() as UserIdentifierDataContract : null;
            clinicalInformationItem.Informant = Informant != null ? Informant.Clone() as InformantDataContract : null;
            clinicalInformationItem.Responsible = Responsible != null ? Responsible.Clone() as HealthProfessionalDataContract : null;
            clinicalInformationItem.ServiceLocationAddress = ServiceLocationAddress;
            clinicalInformationItem.DataEnterDate = DataEnterDate;
            clinicalInformationItem.DisNumber = DisNumber;
            clinicalInformationItem.DisUndoMessageId = DisUndoMessageId;
        }

        /// <summary>
        /// Virtual so that subclasses create their own type; ClinicalProblemsDataContract overrides
        /// it. An override that kept this version would return a plain
        /// ClinicalInformationItemDataContract.
        /// </summary>
        public virtual object Clone()
        {
            ClinicalInformationItemDataContract result = new ClinicalInformationItemDataContract();
            Clone(result);
            return result;
        }
    }
}
