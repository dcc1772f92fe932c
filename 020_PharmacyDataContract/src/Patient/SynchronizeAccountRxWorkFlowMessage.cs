/*
 * Workflow message whose serialized Message member carries a SoftwareLanguageDictionary.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Common;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    public class SynchronizeAccountRxWorkFlowMessage : WorkflowMessage
    {
        [DataMember]
        public SoftwareLanguageDictionary Message { get; set; }
    }
}
