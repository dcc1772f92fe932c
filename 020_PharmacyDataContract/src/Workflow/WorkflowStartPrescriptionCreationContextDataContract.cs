/*
 * Request carrying two serialized flags, Duplication and IsTransferRequired, both false by
 * default.
 */
using Infrastructure.DataContract.Message;

namespace Pharmacy.DataContract.Workflow
{
    [System.Runtime.Serialization.DataContract]
    public class WorkflowStartPrescriptionCreationContextDataContract : BaseRequest

    {
        [System.Runtime.Serialization.DataMember]
        public bool Duplication { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool IsTransferRequired { get; set; }

    }
}
