using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.LabTest;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The Parameters Container for Workflow Context Data
    /// </summary>
    [DataContract]
    public class PatientInitializationParameters : DataContractBase
    {
        /// <summary>
        /// The indicator of the WF creation context
        /// </summary>
        [DataMember]
        public bool IsImportation { get; set; }

        /// <summary>
        /// The Dispatient source
        /// </summary>
        [DataMember]
        public ExternalPatientDataContract DisPatient { get; set; }

        /// <summary>
        /// The Dispatient phns
        /// </summary>
        [DataMember]
        public PhnDataContract[] PhnCollection { get; set; }

        /// <summary>
        /// The Lab Result
        /// </summary>
        [DataMember]
        public LabResultDataContract LabResult { get; set; }
    }
}
