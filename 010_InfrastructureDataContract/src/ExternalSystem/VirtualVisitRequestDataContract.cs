/*
 * Defines the create and delete requests for a virtual visit. Both pass their arguments unchanged
 * to the base constructor: the appointment, patient and optional patient link, the organizer and
 * guest languages, the UTC time window, and the communication requests. Each subclass only fixes
 * Action and Status, so consumers tell them apart through those two values.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using System;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class CreateVirtualVisitRequestDataContract : VirtualVisitRequestDataContract
    {
        [Obsolete("Do not use this constructor, only for serialization")]  //Needed if you dont have a public constructor, for deserialization
        public CreateVirtualVisitRequestDataContract() { }
        /// <summary>
        /// Nothing is checked or converted here; all eight arguments go straight to the base.
        /// </summary>
        public CreateVirtualVisitRequestDataContract(Guid appointmentUniqueId, Guid patientUniqueId, Guid? patientLinkGuid, EnumLanguage organizerLanguage, EnumLanguage guestLanguageCode, DateTime startDateUtc, DateTime endDateUtc, CommunicationRequestDataContract[] patientCommunicationRequests) 
            : base(appointmentUniqueId, patientUniqueId, patientLinkGuid, organizerLanguage, guestLanguageCode, startDateUtc, endDateUtc, patientCommunicationRequests)
        {
        }

        public override VirtualVisitAction Action => VirtualVisitAction.Create;
        public override VirtualVisitStatus Status => VirtualVisitStatus.Scheduled;
    }

    public class DeleteVirtualVisitRequestDataContract : VirtualVisitRequestDataContract
    {
        [Obsolete("Do not use this constructor, only for serialization")]  //Needed if you dont have a public constructor, for deserialization
        public DeleteVirtualVisitRequestDataContract() { }
        public DeleteVirtualVisitRequestDataContract(Guid appointmentUniqueId, Guid patientUniqueId, Guid? patientLinkGuid, EnumLanguage organizerLanguage, EnumLanguage guestLanguageCode, DateTime startDateUtc, DateTime endDateUtc, CommunicationRequestDataContract[] patientCommunicationRequests) 
            : base(appointmentUniqueId, patientUniqueId, patientLinkGuid, organizerLanguage, guestLanguageCode, startDateUtc, endDateUtc, patientCommunicationRequests)
        {
        }

        /// <summary>
        /// Deletion is expressed as the Cancel action with status Cancelled; there is no separate
        /// delete value in these overrides.
        /// </summary>
        public override VirtualVisitAction Action => VirtualVisitAction.Cancel;
        public override VirtualVisitStatus Status => VirtualVisitStatus.Cancelled;
    }
}
