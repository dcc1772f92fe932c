using Pharmacy.DataContract.Prescription;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    ///  Context pour le refus d'une prescription
    /// </summary>
    [DataContract]
    public class WorkflowStartPrescriptionRefusalContextDataContract
    {
        /// <summary>
        /// Modèle d'une prescription à refuser
        /// </summary>
        [DataMember]public PrescriptionRefusalDataContract PrescriptionRefusal { set; get; }
    }
}
