/*
 * Workflow message whose only added member is a SoftwareLanguageDictionary text tied to compliance
 * pack paper type validation.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.Common;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintingCompliancePackValidatePaperTypeWorkflowMessage : WorkflowMessage
    {
        [DataMember]
        public SoftwareLanguageDictionary Message { get; set; }
    }
}
