using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Prescription
{
    /// <summary>
    /// Consults a prescription.
    /// </summary>
    public interface IConsultPrescriptionWorkflow : ISlaveWorkflow
    {
    }
}
