/*
 * Status rows grouped under a target id. It is one of the known types a
 * DispenserMessageDataContract.EventObject may hold.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public class DispenserStatusResultsDataContract:DataContractBase
	{
		[DataMember]
		public string TargetId { get; set; }

		[DataMember]
		public List<DispenserStatusResultDataContract> Items { get; set; }
	}
}
