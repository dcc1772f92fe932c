using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Group
{
    /// <summary>
    /// The patient group consultation: the master workflow of the group's batch workflows; its
    /// GroupInfo tag names the group.
    /// </summary>
    public interface IConsultPatientGroupWorkflow : IMasterWorkflow
    {
    }
}
