using System.Runtime.Serialization;
using Infrastructure.DataContract.Message;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Context de la consultation d'un patient
    /// </summary>
    [DataContract]
    public class WorkflowPatientConsultationDataContract : BaseRequest
    {
        /// <summary>
        /// Indique si le DIS n'est pas disponible
        /// </summary>
        [DataMember]
        public bool IsDisOffline { get; set; }

        /// <summary>
        /// Indique si le patient a été trouvé sur le DIS
        /// </summary>
        [DataMember]
        public bool IsPatientNotFoundOnDis { get; set; }
    }
}
