using Pharmacy.DataContract.Group;

namespace Infrastructure.Workflow.Client.Interface.Group
{
    /// <summary>
    /// IConsultPatientGroupWorkflowProxy
    /// </summary>
    public interface IConsultPatientGroupWorkflowProxy : IWorkflowEntityProxyBase
    {
        /// <summary>
        /// Consults the patient group.
        /// </summary>
        /// <param name="groupUniqueId">The group unique identifier.</param>
        void ConsultPatientGroup(GroupDataContract groupUniqueId);
   }
}
