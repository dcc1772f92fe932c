/*
 * Workflow message that carries a SoftwareLanguageDictionary message and an array of tag values,
 * both serialized as data members.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Common;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class CreatePrecriptionWorkflowMessage : WorkflowMessage
    {
        [DataMember]
        public SoftwareLanguageDictionary Message { get; set; }

        [DataMember]
        public string[] TagValues { get; set; }
    }
}
