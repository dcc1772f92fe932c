/*
 * Workflow message subclass that carries a SoftwareLanguageDictionary message and a stakeholder
 * type. StakeholderType is a public field, not a property, and its DataMember attribute still
 * makes DataContractSerializer include it.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Common;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PrescriptionSignOffRequestWorkflowMessage : WorkflowMessage
    {
        [DataMember]
        public SoftwareLanguageDictionary Message { get; set; }

        /// <summary>
        /// Stakeholder  type.
        /// </summary>
        [DataMember]
        public StakeholderType StakeholderType;
    }
}
