using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Pharmacy.DataContract.ProfessionalService;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Context use to start the application profession service delete workflow
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public class WorkflowStartProfessionalServiceDeleteContextDataContract : BaseRequest

    {
        /// <summary>
        /// Full clinical service informations
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public ProfessionalServiceDataContract ProfessionalService { get; set; }
    }

    /// <summary>
    /// Unlike the delete context, this does not derive from BaseRequest, so it carries only the
    /// service type.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public class WorkflowStartProfessionalServiceCreationContextDataContract

    {
        /// <summary>
        /// Chooses which kind of professional service the creation workflow builds.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public ProfessionalServiceType ProfessionalServiceType { get; set; }
    }
}
