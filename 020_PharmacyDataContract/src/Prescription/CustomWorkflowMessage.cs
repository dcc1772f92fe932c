/*
 * Extends WorkflowMessage with two serialized members, a message and a detail message, each held
 * as a SoftwareLanguageDictionary.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Common;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class CustomWorkflowMessage : WorkflowMessage
    {
        #region Properties

        [DataMember]
        public SoftwareLanguageDictionary Message { get; set; }

        [DataMember]
        public SoftwareLanguageDictionary DetailMessage { get; set; }

        #endregion Properties
    }
}
