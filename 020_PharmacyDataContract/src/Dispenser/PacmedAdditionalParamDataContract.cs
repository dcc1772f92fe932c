/*
 * Pacmed extra parameters that add OutputUniqueIds, a map from a Guid key to an array of Guids, to
 * the establishment fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public class PacmedAdditionalParamDataContract : AdditionalParamDataContract
	{
		[DataMember]
		public Dictionary<Guid, Guid[]> OutputUniqueIds { get; set; }
	}
}
