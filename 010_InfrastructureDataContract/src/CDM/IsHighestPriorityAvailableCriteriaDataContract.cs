/*
 * Criteria for checking highest-priority availability of one product on a service date, across a
 * list of third-party identifiers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
	[DataContract]
	public class IsHighestPriorityAvailableCriteriaDataContract
	{
		[DataMember]
		public Guid ProductUniqueId { get; set; }

		[DataMember]
		public DateTime ServiceDate { get; set; }

		[DataMember]
		public List<Guid> ThirdPartyUniqueIdList { get; set; }
	}
}
