/*
 * Pacmed form of DispenserInputDataContract that adds OutputUniqueIds, a map from a Guid key to an
 * array of Guids.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public class PacmedInputDataContract : DispenserInputDataContract
	{
		[DataMember]
		public Dictionary<Guid, Guid[]> OutputUniqueIds { get; set; }
	}
}
