/*
 * Workflow message that adds one localized text dictionary to the base workflow message fields.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Common;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class ValidateImportedProductMessage : WorkflowMessage
    {
        [DataMember]
        public SoftwareLanguageDictionary Message { get; set; }
    }
}
