using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Patient
{
    /// <summary>
    /// The patient consultation: the master workflow that the patient's slave workflows run under.
    /// </summary>
    public interface IConsultPatientWorkflow : IMasterWorkflow
    {
    }
}
