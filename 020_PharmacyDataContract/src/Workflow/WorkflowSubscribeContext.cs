/*
 * Subscription filter keyed on pharmacy and tenant. Validate accepts a
 * WorkflowNotificationDataContract only when both its tenant and its pharmacy match, and it
 * accepts any other contract.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Message;

namespace Pharmacy.DataContract.Workflow
{
    [DataContract]
    public class WorkflowSubscribeContext : SubscribeContext
    {
        [DataMember]
        public Guid PharmacyId { get; set; }

        [DataMember]
        public long TenantId { get; set; }

        public override bool Validate(object contract)
        {
            if (contract is WorkflowNotificationDataContract)
            {
                var entityNotification = contract as WorkflowNotificationDataContract;
                // The notification's short TenantId widens to long for the comparison, so a
                // notification with tenant 5 matches a subscription with tenant 5.
                return entityNotification.TenantId == this.TenantId && entityNotification.PharmacyId == this.PharmacyId;
            }

            // Contracts of other types, and null, fall through here and pass unfiltered.
            return true;

        }
    }
}
