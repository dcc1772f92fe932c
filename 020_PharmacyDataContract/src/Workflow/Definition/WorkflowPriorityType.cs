namespace Pharmacy.DataContract.Workflow.Definition
{
    /// <summary>
    /// Named workflow priorities on the 1 (highest) to 10 (lowest) scale of WorkflowPriority.
    /// </summary>
    public enum WorkflowPriorityType : short
    {
        Realtime = 1,
        Low = 10
    }
}
