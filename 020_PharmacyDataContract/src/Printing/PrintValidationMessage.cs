/*
 * Workflow message used in print validation whose text is a SoftwareLanguageDictionary rather than
 * a plain string.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Common;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintValidationMessage : WorkflowMessage
    {
        [DataMember]
        public SoftwareLanguageDictionary Message { get; set; }       
    }
}
