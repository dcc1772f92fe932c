using Pharmacy.DataContract.Patient;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Context de la suppression d'un patient
    /// </summary>
    [DataContract]
    public class WorkflowDeletePatientContextDataContract
    {
        /// <summary>
        /// Patient
        /// </summary>
        [DataMember]
        public PatientDataContract Patient { get; set; }
    }
}
