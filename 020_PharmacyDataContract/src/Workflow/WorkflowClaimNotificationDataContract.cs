/*
 * Claim notification raised from a workflow that inherits the common raise-notification base and
 * fixes NotificationType to WorkflowClaimNotification. Its members are flags and data for the
 * receiver: whether the action can be queued, which buttons to disable, whether more insurers
 * remain, whether the provider is offline, and whether claims are accumulated. It also carries the
 * card ids and the claim validation messages.
 */
using Infrastructure.Common.ExternalSystem.MessageBuilders;
using Pharmacy.DataContract.Claim;
using Infrastructure.DataContract.Workflow.Notification;
using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Prescription;
using System.Collections.Generic;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.ProfessionalService;

namespace Pharmacy.DataContract.Workflow
{
    [DataContract]
    public class WorkflowClaimNotificationDataContract : WorkflowRaiseNotificationDataContractBase
    {
        /// <summary>
        /// A public field rather than a property; DataMember serializes fields as well, so it
        /// travels with the contract.
        /// </summary>
        [DataMember]
        public bool CanQueueAction;

        // Response that was returned when claim NEW was processed
        [DataMember]
        public CommunicationResponseDataContract CommunicationResponse { get; set; }

        [DataMember]
        public bool HasMoreInsurer { get; set; }

        [DataMember]
        public bool DisableModifyRx { get; set; }

        // Used to disable Modify button when clinical service claim is being processed
        [DataMember]
        public bool DisableModifyClinicalService { get; set; }

        [DataMember]
        public bool DisabledSynchronize { get; set; }

        [DataMember]
        public bool IsAccumulateClaimsNotification { get; set; }

        [DataMember]
        public Guid[] CardUniqueIds { get; set; }

        [DataMember]
        public bool IsProfessionalServicePinSelection { get; set; }

        [DataMember]
        public List<ClaimValidationMessage> ValidationMessages { get; set; }

        [DataMember]
        public bool IsProviderOffline { get; set; }

        /// <summary>
        /// Returns the same value for every instance, so receivers can tell a claim notification
        /// apart by this member alone.
        /// </summary>
        [DataMember]
        public override WorkflowNotificationType NotificationType
        {
            get
            {
                return WorkflowNotificationType.WorkflowClaimNotification;
            }
        }
    }
}
