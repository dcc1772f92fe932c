/*
 * Workflow message for dispenser validation whose only payload is a message held in a software
 * language dictionary.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Common;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class DispenserValidationWorkflowMessage : WorkflowMessage
    {
        [DataMember]
        public SoftwareLanguageDictionary Message { get; set; }
    }
}
