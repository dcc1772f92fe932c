/*
 * Groups a list of work order numbers under one device type. DispenserStatusRequestDataContract
 * carries a list of these.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM.Enum;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public class DispenserWorkOrderStatusRequestDataContract:DataContractBase
	{
		[DataMember]
		public DeviceType DeviceType { get; set; }

		[DataMember]
		public List<string> WorkOrderNumbers { get; set; }
	}
}
