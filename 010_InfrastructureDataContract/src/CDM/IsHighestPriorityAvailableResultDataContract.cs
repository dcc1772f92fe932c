/*
 * Answers the availability check with two independent flags: highest priority available and
 * favorite available.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
	[DataContract]	
	public class IsHighestPriorityAvailableResultDataContract
	{
		[DataMember]
		public bool IsHighestPriorityAvailable { get; set; }

		[DataMember]
		public bool IsFavoriteAvailable { get; set; }
	}
}
