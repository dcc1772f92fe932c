using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The ConsultPatient Additional parameters
    /// </summary>
    [DataContract]
    public class ConsultPatientAdditionalParametersDataContract : DataContractBase
    {
        /// <summary>
        /// The empty constructor keeps a public parameterless constructor on the type, so callers
        /// can still write new ConsultPatientAdditionalParametersDataContract() if other
        /// constructors are added.
        /// </summary>
        public ConsultPatientAdditionalParametersDataContract()
        {
        }

        /// <summary>
        /// Defins if the consent validation must be skiped
        /// </summary>
        [DataMember]
        public bool SkipConsentValidation
        {
            // When false, which is the default for a new instance, consent validation is not
            // skipped.
            get;
            set;
        }
    }
}
