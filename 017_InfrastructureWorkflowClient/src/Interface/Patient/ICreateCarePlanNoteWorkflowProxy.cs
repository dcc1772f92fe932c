using Pharmacy.DataContract.Patient;

namespace Infrastructure.Workflow.Client.Interface.Patient
{
    /// <summary>
    /// ICreateCarePlanNoteWorkflowProxy
    /// </summary>
    public interface ICreateCarePlanNoteWorkflowProxy : ICarePlanNoteWorkflowProxy
    {        
        /// <summary>
        /// Creates care plan note.
        /// </summary>
        /// <param name="workflowMaster">The workflow master.</param>
        /// <param name="carePlanNote">The care plan note.</param>
        void Create(IMasterWorkflowDataContext workflowMaster, CarePlanNoteDataContract carePlanNote);
   }
}
