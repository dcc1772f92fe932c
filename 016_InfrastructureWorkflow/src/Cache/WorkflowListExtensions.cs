/*
 * Builds every cache key the workflow list uses, each scoped by tenant id and with GUIDs written
 * in "N" form (32 hex digits, no hyphens). WorkflowListCache relies on these strings matching
 * exactly between writes, reads and pattern scans.
 */
using System;
using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.Cache
{
    public static class WorkflowListExtensions
    {
        #region Key

        private const string WorkflowList = "WorkflowList:Visible:{0}";
        private const string WorkflowListInvisible = "WorkflowList:Invisible:{0}";

        private const string WorkflowListCount = "WorkflowList:Count:{0}";
        private const string WorkflowListCountAll = "WorkflowList:CountAll:{0}";
        private const string WorkflowListItem = "WorkflowList:Item:{0}:{1}";
        private const string WorkflowListKey = "WorkflowList:Key:{0}:{1}";
        
        private const string ActiveWorkflowForUserKey = "WorkflowList:Active:{0}:User:{1}";
        private const string ObservedWorkflowForUserKey = "WorkflowList:Observed:{0}:User:{1}";

        public static string GetKey(long tenantId)
        {
            return string.Format(WorkflowList, tenantId);
        }

        public static string GetInvisibleKey(long tenantId)
        {
            return string.Format(WorkflowListInvisible, tenantId);
        }

        /// <summary>
        /// "*" in place of the tenant gives the pattern "WorkflowList:Visible:*"; WorkflowListCache
        /// then parses the tenant back from the text after the last colon, so the tenant must stay
        /// the final segment.
        /// </summary>
        public static string GetVisibleKeyFilter()
        {
            return string.Format(WorkflowList, "*");
        }

        public static string GetInvisibleKeyFilter()
        {
            return string.Format(WorkflowListInvisible, "*");
        }

        public static string GetCountKey(long tenantId)
        {
            return string.Format(WorkflowListCount, tenantId);
        }

        public static string GetCountAllKey(long tenantId)
        {
            return string.Format(WorkflowListCountAll, tenantId);
        }

        #endregion

        /// <summary>
        /// Produces the same string as the Guid GetKey overload below, with the arguments in the
        /// other order.
        /// </summary>
        public static string GetFormatedKey(Guid workflowInstanceId, long tenantId)
        {
            return string.Format(WorkflowListItem, tenantId, workflowInstanceId.ToString("N"));
        }

        public static string GetKey(this Guid workflowInstanceId, long tenantId)
        {
            return string.Format(WorkflowListItem, tenantId, workflowInstanceId.ToString("N"));
        }

        public static string GetKey(this WorkflowItem workflowItem, long tenantId)
        {
            return string.Format(WorkflowListItem, tenantId, workflowItem.InstanceId.ToString("N"));
        }

        /// <summary>
        /// Uses the GUID form when the identifier converts to a non-null Guid? and its string form
        /// otherwise; a GUID key in tenant 2 becomes "WorkflowList:Key:2:" followed by 32 hex
        /// digits.
        /// </summary>
        public static string GetKey(this KeyIdentifier keyIdentifier, long tenantId)
        {
            var guidKey = (Guid?)keyIdentifier;
            return string.Format(WorkflowListKey, tenantId, guidKey.HasValue ? guidKey.Value.ToString("N") : (string)keyIdentifier);
        }

        /// <summary>
        /// Matches the KeyIdentifier overload for GUID keys, which AnyKeyExists relies on.
        /// </summary>
        public static string GetKeyKey(long tenantId, Guid key)
        {
            return string.Format(WorkflowListKey, tenantId, key.ToString("N"));
        }

        public static string GetActiveWorkflowForUserKey(long tenantId, Guid userUniqueId)
        {
            return string.Format(ActiveWorkflowForUserKey, tenantId, userUniqueId.ToString("N"));
        }

        public static string GetObservedWorkflowForUserKey(long tenantId, Guid userUniqueId)
        {
            return string.Format(ObservedWorkflowForUserKey, tenantId, userUniqueId.ToString("N"));
        }
    }
}
