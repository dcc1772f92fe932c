using Pharmacy.DataContract.Workflow.Definition.Group;

namespace Pharmacy.Presentation.Module.Prescription.Proxy
{
    /// <summary>
    /// Names of the parameters that the group batch proxies hand to their workflows, as the
    /// workflow definitions declare them.
    /// </summary>
    public static class WorkflowParameterName
    {
        public const string BatchSendNotificationParamParameter = BatchSendNotificationWorkflowDefinition.BatchSendNotificationParamDataContractParameter;

        public const string GroupUniqueIdParam = BatchPrintingWorkflowDefinition.GroupUniqueIdParameter;
    }
}
