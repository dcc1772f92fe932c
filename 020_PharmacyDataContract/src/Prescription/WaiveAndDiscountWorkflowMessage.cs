/*
 * Workflow message subtype adding a boolean flag and a WaiveProfessionalFee value, both serialized
 * as data members, with no logic.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class WaiveAndDiscountWorkflowMessage : WorkflowMessage
    {
        [DataMember]
        public bool DisplayedOnce { get; set; }

        [DataMember]
        public Infrastructure.DataContract.Enum.WaiveProfessionalFee WaiveProfessionalFee { get; set; }
    }
}
