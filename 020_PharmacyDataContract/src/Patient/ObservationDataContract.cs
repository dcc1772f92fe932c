/*
 * Records one patient observation: its type, unit and date, a value or a systolic and diastolic
 * pair, and an optional note. It also carries the number, undo message identifier and offline flag
 * that go with the information system given by System. The typed Clone copies both this class's
 * fields and the creation, modification and data entry fields it inherits. The untyped Clone wraps
 * the typed one in a new instance.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Interface;
using Pharmacy.DataContract.Note;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// Patient clinical information data contract : Observation
    /// </summary>
    [DataContract]
    // ReSharper disable once RedundantAttributeUsageProperty
    [KnownType(typeof(DisObservationDataContract))]
    [XmlInclude(typeof(DisObservationDataContract))]
    [UssIncluded(Name = "Observation")]
    public class ObservationDataContract : DataEntryDataContract, ICloneable<ObservationDataContract>, IDisDataContract, IPatientProfileInfoWithNote
    {
        #region Properties

        [DataMember]
        [UssIncluded(Name = "PatientId")]
        public DataContractBase PatientId { get; set; }

        [DataMember]
        [UssIncluded(Name = "ActiveDate")]
        public DateTime ActiveDate { get; set; }

        [DataMember]
        [UssIncluded(Name = "Type")]
        public Enum.ObservationType Type { get; set; }

        [DataMember]
        [UssIncluded(Name = "Unit")]
        public ObservationUnit Unit { get; set; }

        /// <summary>
        /// Value, Systolic and Diastolic are free strings, so nothing here checks that they are
        /// numeric or that the pair is used only for a given Type.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "Value")]
        public string Value { get; set; }

        [DataMember]
        [UssIncluded(Name = "Systolic")]
        public string Systolic { get; set; }

        [DataMember]
        [UssIncluded(Name = "Diastolic")]
        public string Diastolic { get; set; }

        [DataMember]
        public NoteDataContract Note { get; set; }

        #endregion

        #region IDisDataContract Members

        [DataMember]
        public string DisNumber { get; set; }

        [DataMember]
        public string DisUndoMessageId { get; set; }

        [DataMember]
        public bool IsSetAsOfflineMode { get; set; }

        /// <summary>
        /// The value is fixed to Local and is not serialized. It is virtual, so a derived type can
        /// report a different system.
        /// </summary>
        public virtual Enum.InformationSystem System
        {
            get { return Enum.InformationSystem.Local; }
        }

        #endregion

        #region ICloneable<ObservationDataContract> Members

        /// <summary>
        /// Fills the given target, identity included. The two user identifiers are rebuilt as new
        /// objects carrying Id, UniqueId and UserName, and Note is cloned. Responsible and
        /// ServiceLocationAddress are assigned as they are, so if they are reference types the
        /// clone shares them with the source.
        /// </summary>
        public void Clone(ObservationDataContract observationDataContract)
        {
            observationDataContract.Id = Id;
            observationDataContract.UniqueId = UniqueId;
            observationDataContract.DisNumber = DisNumber;
            observationDataContract.DisUndoMessageId = DisUndoMessageId;
            observationDataContract.IsSetAsOfflineMode = IsSetAsOfflineMode;
            // A null PatientId stays null; otherwise the target receives the result of
            // ToDataContractBase.
            observationDataContract.PatientId = PatientId != null ? PatientId.ToDataContractBase() : null;
            observationDataContract.Creation = Creation;
            // A new identifier object is built so the clone's creation user can be changed without
            // touching the source's. Only these three members are carried over.
            observationDataContract.CreationUserIdentifier = CreationUserIdentifier == null
                ? null
                : new Common.UserIdentifierDataContract
                {
                    Id = CreationUserIdentifier.Id,
                    UniqueId = CreationUserIdentifier.UniqueId,
                    UserName = CreationUserIdentifier.UserName
                };
            observationDataContract.Modification = Modification;
            observationDataContract.ModificationUserIdentifier = ModificationUserIdentifier == null
                ? null
                : new Common.UserIdentifierDataContract
                {
                    Id = ModificationUserIdentifier.Id,
                    UniqueId = ModificationUserIdentifier.UniqueId,
                    UserName = ModificationUserIdentifier.UserName
                };
            observationDataContract.ActiveDate = ActiveDate;
            observationDataContract.Type = Type;
            observationDataContract.Unit = Unit;
            observationDataContract.Value = Value;
            observationDataContract.Systolic = Systolic;
            observationDataContract.Diastolic = Diastolic;
            observationDataContract.Responsible = Responsible;
            observationDataContract.ServiceLocationAddress = ServiceLocationAddress;
            observationDataContract.DataEnterDate = DataEnterDate;
            // Because of the as cast, the clone's Note becomes null if Note.Clone returns
            // something that is not a NoteDataContract.
            observationDataContract.Note = Note != null ? Note.Clone() as NoteDataContract : null;
        }

        /// <summary>
        /// Cast the interface to the actual class returned by the clone. This is preferred through the typed clone method.
        /// </summary>
        public virtual object Clone()
        {
            // Always creates a plain ObservationDataContract, so a derived instance that does not
            // override this method is copied without its extra members.
            var d = new ObservationDataContract();
            Clone(d);
            return d;
        }
        #endregion

    }
}
