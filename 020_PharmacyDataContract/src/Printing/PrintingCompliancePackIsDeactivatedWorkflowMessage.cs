/*
 * Workflow message carrying a localized SoftwareLanguageDictionary text about a compliance pack
 * being deactivated.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Common;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintingCompliancePackIsDeactivatedWorkflowMessage : WorkflowMessage
    {
        [DataMember]
        public SoftwareLanguageDictionary Message { get; set; }
    }
}
