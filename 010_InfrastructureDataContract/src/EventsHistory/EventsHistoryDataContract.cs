/*
 * Describes one recorded event: its type and date, the acting user and optional supervisor,
 * optional patient and prescription ids, the referenced entity, and two arrays of detail records.
 * UtcDateValidator checks the date, NonEmptyGuid the user and reference ids, and both names are
 * capped at 250 characters, with messages taken from StandardValidationMessage resources.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.EventsHistory.Enum;
using Infrastructure.DataContract.Resources.Validator;
using Infrastructure.DataContract.Validator;

namespace Infrastructure.DataContract.EventsHistory
{
    [DataContract]
    public class EventsHistoryDataContract : DataContractBase
    {
        [DataMember]
        public EventType EventType { get; set; }

        [DataMember]
        [UtcDateValidator]
        public DateTime EventDate { get; set; }

        [DataMember]
        [NonEmptyGuid]
        public Guid UserUniqueId { get; set; }

        /// <summary>
        /// Required fails on null, empty or whitespace-only names; StringLength allows up to 250
        /// characters, so a 251-character name fails.
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsRequired")]
        [StringLength(250, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsTooLong")]
        public string UserName { get; set; }

        [DataMember]
        public Guid? SupervisorUniqueId { get; set; }

        /// <summary>
        /// No Required here, so a null supervisor name passes; StringLength skips null and rejects
        /// only values over 250 characters.
        /// </summary>
        [DataMember]
        [StringLength(250, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsTooLong")]
        public string SupervisorName { get; set; }

        [DataMember]
        public Guid? PatientUniqueId { get; set; }

        [DataMember]
        public Guid? PrescriptionUniqueId { get; set; }

        [DataMember]
        public ReferenceType ReferenceType { get; set; }

        [DataMember]
        [NonEmptyGuid]
        public Guid ReferenceUniqueId { get; set; }

        [DataMember]
        public StringDataContract ReferenceDescription { get; set; }

        [DataMember]
        public EventsHistoryDetailDataContract[] EventsHistoryDetails { get; set; }

        [DataMember]
        public EventsHistoryDetailDataDataContract[] EventsHistoryDetailDatas { get; set; }
        
        /// <summary>
        /// Unlike MergedReferenceUniqueId this is not nullable and has no NonEmptyGuid check, so
        /// Guid.Empty passes validation.
        /// </summary>
        [DataMember]
        public Guid OtherReferenceUniqueId { get; set; }

        [DataMember]
        public Guid? MergedReferenceUniqueId { get; set; }
    }
}
