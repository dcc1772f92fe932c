/*
 * Builds slash-separated notification channel paths. WithName creates the instance, and the other
 * With methods set the optional tenant, workflow and request parts on that same instance and
 * return it, so calls can be chained. ToString puts the parts together in a fixed order, whatever
 * order the setters were called in.
 */
using System;
using System.Text;

namespace Infrastructure.Common.Notification
{
    public class NotificationChannel
    {
        public string ChannelName { get; private set; }
        public int? TenantId { get; private set; }
        public Guid? WorkflowInstanceId { get; private set; }
        public string RequestName { get; private set; }

        /// <summary>
        /// Private, so instances are created only through WithName, with the tenant and workflow
        /// unset.
        /// </summary>
        private NotificationChannel(string channelName)
        {
            ChannelName = channelName;
            TenantId = null;
            WorkflowInstanceId = null;
        }

        public static NotificationChannel WithName(string channelName)
        {
            return new NotificationChannel(channelName);
        }

        public NotificationChannel WithTenant(int tenantId)
        {
            TenantId = tenantId;
            return this;
        }

        public NotificationChannel WithWorkflow(Guid workflowInstanceId)
        {
            WorkflowInstanceId = workflowInstanceId;
            return this;
        }

        public NotificationChannel WithRequestName(string requestName)
        {
            RequestName = requestName;
            return this;
        }

        /// <summary>
        /// With tenant 5, name Fax, a workflow id and request Send, the result is /5/Fax/{id}/Send.
        /// Parts that were never set are left out. The name segment is always written, so a null
        /// name still adds a lone slash.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();

            if (TenantId.HasValue)
                sb.AppendFormat("/{0}", TenantId.Value);

            sb.AppendFormat("/{0}", ChannelName);

            if (WorkflowInstanceId.HasValue)
                sb.AppendFormat("/{0}", WorkflowInstanceId.Value);

            // An empty request name is treated the same as one that was never set.
            if (string.IsNullOrEmpty(RequestName) == false)
                sb.AppendFormat("/{0}", RequestName);

            return sb.ToString();
        }
    }
}
