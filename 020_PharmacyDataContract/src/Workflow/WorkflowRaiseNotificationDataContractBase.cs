/*
 * Base type for notifications raised inside a workflow, used as the element type of
 * WorkflowNotificationDataContract.Notifications. It adds no members of its own. Beyond
 * WorkflowNotification, its only role is to list, through KnownType attributes, the concrete
 * notification subclasses the data contract serializer may meet where this base is declared.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Workflow.Notification;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// A subclass missing from this list fails to serialize or deserialize when sent as this base
    /// type, so each new raised notification needs its own entry.
    /// </summary>
    [DataContract]
    [KnownType(typeof(FaultExceptionNotificationDataContract))]
    [KnownType(typeof(WorkflowClaimNotificationDataContract))]
    [KnownType(typeof(WorkflowCommunicationNotificationDataContract))]
    [KnownType(typeof(WorkflowDURVigilanceAlertDataContract))]
    [KnownType(typeof(WorkflowErrorNotificationDataContract))]
    [KnownType(typeof(WorkflowValidationNotificationDataContract))]
    [KnownType(typeof(WorkflowInformationNotificationDataContract))]
    [KnownType(typeof(WorkflowDisNotificationDataContract))]
    [KnownType(typeof(WorkflowDisSyncNotificationDataContract))]
    [KnownType(typeof(WorkflowReceiptNotificationDataContract))]
    [KnownType(typeof(WorkflowRequestDataNotificationDataContract))]
    [KnownType(typeof(WorkflowERarNotificationDataContract))]
    [KnownType(typeof(WorkflowDisBroadcastNotificationDataContract))]
    [KnownType(typeof(WorkflowRequestAACPriceNotificationDataContract))]
    [KnownType(typeof(WorkflowNotificationRxEntryValidationSignOffMissingDataContract))]
    [KnownType(typeof(WorkflowNotificationContentContainerValidationSignOffMissingDataContract))]
    [KnownType(typeof(WorkflowTorsaTroDocumentNotificationDataContract))]
    [KnownType(typeof(WorkflowPharmacyLinkDocumentNotificationDataContract))]
    [KnownType(typeof(WorkflowPharmacyLinkVerifyPatientIdentityNotificationDataContract))]
    public class WorkflowRaiseNotificationDataContractBase : WorkflowNotification
    {
    }
}
