/*
 * Callback that receives one workflow notification and the notification list by ref. Because the
 * list is passed by ref, the callback can add to it or swap in another list.
 */
using System.Collections.Generic;
using Pharmacy.DataContract.Workflow;

namespace Pharmacy.DataContract.Common
{
    public delegate void NotificationActionRef<in TNotification, TListRaiseNotif>(TNotification workflowRaiseNotification, ref TListRaiseNotif workflowRaiseNotificationDataContractBase)
        where TNotification : WorkflowRaiseNotificationDataContractBase
        where TListRaiseNotif : List<WorkflowRaiseNotificationDataContractBase>;
}
