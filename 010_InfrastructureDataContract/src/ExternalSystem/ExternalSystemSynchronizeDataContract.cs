/*
 * Serializable pair stating whether one external system needs to be synchronized.
 */
using Infrastructure.DataContract.ExternalSystem.Enum;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    
    /// <summary>
    /// Unlike the other data contracts here, it has no base class.
    /// </summary>
    [DataContract]
    public class ExternalSystemSynchronizeDataContract
    {
    
        [DataMember]
        public ExternalSystems ExternalSystem { get; set; }
        
        [DataMember]
        public bool NeedToSynchronize { get; set; }
    }
}
