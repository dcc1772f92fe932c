/*
 * Extends BaseReadProductPackDataContract with a pack Guid, an IsRamq flag and an optional
 * PackSizeLevel. PackSizeLevel stays null when not set.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
	public class ReadProductPackDataContract: BaseReadProductPackDataContract
	{
        [DataMember]
        public Guid PackUniqueId { get; set; }

		[DataMember]
		public bool IsRamq { get; set; }
        
        [DataMember]
        public PackSizeLevel? PackSizeLevel { get; set; }
    }
}
