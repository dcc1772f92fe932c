using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Claim;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Datacontract pour inclure les information du communication du patient
    /// </summary>
    [DataContract]
    public class WorkflowCommunicationNotificationDataContract : WorkflowRaiseNotificationDataContractBase
    {
        /// <summary>
        /// Contexte de la communication avec IQVIA
        /// </summary>
        [DataMember] public CommunicationResponseDataContract CommunicationResponse { set; get; }
        /// <summary>
        /// This is fixed by the type, so every instance reports Communication and the value cannot
        /// vary per message.
        /// </summary>
        [DataMember] public override WorkflowNotificationType NotificationType => WorkflowNotificationType.WorkflowCommunicationNotification;
    }
}
