/*
 * Names one workflow instance together with its main key identifier and a list of additional key
 * identifiers.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Infrastructure.DataContract.Workflow
{
    [DataContract]
    public class WorkflowKey
    {
        [DataMember]
        public System.Guid WorkflowInstanceId { get; set; }

        [DataMember]
        public KeyIdentifier Key { get; set; }

        [DataMember]
        public List<AdditionnalKeyIdentifier> AdditionnalKeys { get; set; }
    }
}
