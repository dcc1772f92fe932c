using System;
using System.Data.Entity.Core.Objects;
using System.Runtime.Serialization;
using Infrastructure.Server.WindowsService;

namespace Infrastructure.Server.Synchronization
{ 
    [DataContract]
    public class ReadAllToSyncDataContract
    {
        [DataMember]
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// ObjectContext is an Entity Framework type, and the data contract serializer skips
        /// it when this contract is serialized.
        /// </summary>
        [IgnoreDataMember]
        public ObjectContext ObjectContext {get; set;}
    }
}
