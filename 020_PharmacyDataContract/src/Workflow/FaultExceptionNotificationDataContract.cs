/*
 * Workflow notification reporting a fault through an error object, a message text and a fault
 * severity. Its notification type is fixed to the fault exception kind whatever the other fields
 * hold. New instances start with MustManageNotification set.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Common;

namespace Pharmacy.DataContract.Workflow
{
    [DataContract]
    public class FaultExceptionNotificationDataContract : WorkflowRaiseNotificationDataContractBase
    {
        #region Properties

        [DataMember]
        public JalsavanError Error { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public FaultExceptionSeverity Severity { get; set; }

        [DataMember]
        public override WorkflowNotificationType NotificationType
        {
            get
            {
                return WorkflowNotificationType.FaultExceptionNotification;
            }
        }

        #endregion

        #region Constructor

        public FaultExceptionNotificationDataContract()
            : base()
        {
            // The base constructor runs first, so this assignment overrides any default it gives
            // the flag and every new instance starts flagged for management.
            this.MustManageNotification = true;
        }

        #endregion
    }
}
