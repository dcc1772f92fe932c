namespace Infrastructure.DataContract.Workflow.Enums
{
    /// <summary>
    /// Extra keys used when locking workflows, so that workflows with the same name do not block
    /// each other.
    /// </summary>
    public enum AdditionnalKeyIdentifierType
    {
        /// <summary>
        /// Represents an key to avoid locking on a workflow having same name and same instance
        /// </summary>
        InstanceKey = 0,

        /// <summary>
        /// Represents an key to avoid locking on a workflow having same DashboardTileResponsibleUniqueId
        /// </summary>
        DashboardTileResponsibleUniqueId = 1,

        /// <summary>
        /// The key of a workflow of the set handled by a batch workflow
        /// </summary>
        SetKey = 2,

        Patient = 3,

        HealthProfessional = 4,

        ResponsibleUid = 5,

        WorkOrderId = 6,
    }
}
