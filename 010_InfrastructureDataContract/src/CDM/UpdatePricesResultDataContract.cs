/*
 * Returns only a count from a price update operation.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
	[DataContract]
	public class UpdatePricesResultDataContract
	{
		[DataMember]
		public int Count { get; set; }
	}
}
