using System.Runtime.Serialization;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Conteneur du message pour la demande de réclamation
    /// </summary>
    [DataContract]
    public class AskForClaimingRequestWorkflowMessage : WorkflowMessage
    {
        /// <summary>
        /// Message
        /// </summary>
        [DataMember]
        public SoftwareLanguageDictionary Message { get; set; }
    }
}
