using System.Runtime.Serialization;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The Workflow patient search data contract
    /// </summary>
    [DataContract]
    public class WorkflowPatientSearchDataContract
    {
        /// <summary>
        /// The PatientSearch
        /// </summary>
        [DataMember]
        public PatientSearchParametersDataContract PatientSearch { get; set; }

        /// <summary>
        /// The DemographicSearch
        /// </summary>
        [DataMember]
        public PatientDemographicSearchParametersDataContract DemographicSearch { get; set; }
    }
}
