/*
 * Serializable message carrying a list of output unique ids and a local current date.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public class CreateDispenserRequestParamsRequestDataContract
	{
		[DataMember]
		public List<Guid> OutputUniqueIds { get; set; }

		[DataMember]
		public DateTime LocalCurrentDate { get; set; }
	}
}
