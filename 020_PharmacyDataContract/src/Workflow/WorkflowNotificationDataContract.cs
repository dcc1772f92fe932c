/*
 * Envelope for a workflow notification. It identifies the activity, the workflow, the working and
 * observing users, the tenant, pharmacy and workstation, the patient and dispense context, the
 * milestones, and the list of raised notifications. GetKnownTypes tells the serializer which extra
 * types it may meet inside this graph. The constructor starts Notifications and ObservingUsers as
 * empty lists, while Milestones starts null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;
using Infrastructure.DataContract.Error;

namespace Pharmacy.DataContract.Workflow
{
    [DataContract]
    [KnownType("GetKnownTypes")]
    public class WorkflowNotificationDataContract
    {
        #region Public Methods

        /// <summary>
        /// The KnownType attribute names this method by string, so it must stay static, take no
        /// parameters and return the types; renaming it breaks serialization of this contract.
        /// </summary>
        public static Type[] GetKnownTypes()
        {
            // ListDictionaryInternal is not public and cannot be named with typeof, so it is
            // looked up by name in the assembly that defines IDictionary.
            var list = new List<Type> { typeof(JalsavanError), typeof(WorkflowMessageBoxDataContract), typeof(WorkflowMilestoneDataContract), typeof(WorkflowManageBlockNotificationDataContract), typeof(System.ArgumentException), typeof(Dictionary<string, object>), typeof(IDictionary<,>).Assembly.GetType("System.Collections.ListDictionaryInternal") };

            return list.ToArray();
        }

        #endregion

        #region Properties

        [DataMember]
        public string WorkflowActivityDefinitionId { get; set; }

        [DataMember]
        public WorkflowDataContract Workflow { get; set; }

        [DataMember]
        public NotificationUserContextDataContract WorkingUser { get; set; }

        [DataMember]
        public List<NotificationUserContextDataContract> ObservingUsers { get; set; }

        [DataMember]
        public short TenantId { get; set; }

        [DataMember]
        public string TenantName { get; set; }

        [DataMember]
        public Guid PharmacyId { get; set; }

        [DataMember]
        public Guid WorkstationId { get; set; }

        [DataMember]
        public PatientSummaryDataContract Patient { get; set; }

        [DataMember]
        public WorkflowDispenseContextDataContract Dispense { get; set; }

        [DataMember]
        public List<WorkflowMilestoneDataContract> Milestones { get; set; }

        [DataMember]
        public List<WorkflowRaiseNotificationDataContractBase> Notifications { get; set; }

        #endregion

        #region Constructor

        public WorkflowNotificationDataContract()
        {
            this.Notifications = new List<WorkflowRaiseNotificationDataContractBase>();
            this.ObservingUsers = new List<NotificationUserContextDataContract>();
        }

        #endregion
    }
}
