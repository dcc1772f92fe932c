/*
 * Status request from one requestor. Each element in DispenserWorkOrders groups work order numbers
 * under a device type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public class DispenserStatusRequestDataContract:DataContractBase
	{
		[DataMember]
		public string RequestorId { get; set; }

		[DataMember]
		public List<DispenserWorkOrderStatusRequestDataContract> DispenserWorkOrders { get; set; }
	}
}
