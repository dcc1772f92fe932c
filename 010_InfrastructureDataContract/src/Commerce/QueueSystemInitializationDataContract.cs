/*
 * Wraps system initialization options in a single serialized member.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class QueueSystemInitializationDataContract : DataContractBase
    {
        [DataMember]
        public SystemInitializationDataContract SystemInitialization { get; set; }
    }
}
