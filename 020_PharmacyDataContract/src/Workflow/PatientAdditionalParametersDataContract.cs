using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The Consult Patient Additional parameters
    /// </summary>
    [DataContract]
    public class PatientAdditionalParametersDataContract : DataContractBase
    {
        /// <summary>
        /// The empty constructor keeps a public parameterless constructor, so callers can still
        /// create an instance if other constructors are added.
        /// </summary>
        public PatientAdditionalParametersDataContract()
        {
        }

        /// <summary>
        /// The Tasks with patient
        /// </summary>
        [DataMember]
        public List<TaskItemDataContract> Tasks
        {
            // Tasks starts as null because the constructor does not create a list, so readers must
            // handle a null list as well as an empty one.
            get;
            set;
        }

        /// <summary>
        /// The parameters of the update direct patient workflow
        /// </summary>
        [DataMember]
        public UpdateDirectPatientWorkflowParametersDataContract UpdateDirectPatientWorkflowParameters { get; set; }
        /// <summary>
        /// Indicates if the update direct patient need a patient validation
        /// </summary>
        [DataMember]
        public bool UpdateDirectPatientValidatePatient { get; set; }
    }
}
