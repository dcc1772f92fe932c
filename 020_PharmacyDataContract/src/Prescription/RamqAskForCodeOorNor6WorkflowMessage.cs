/*
 * Workflow message whose only payload is a Code string for the RamqAskForCodeOorNor6 step.
 */
using Infrastructure.DataContract.Workflow;
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class RamqAskForCodeOorNor6WorkflowMessage : WorkflowMessage
    {
        #region Properties
        [DataMember]
        public string Code { get; set; }
        #endregion Properties

        #region Constructor
        #endregion Constructor
    }
}
