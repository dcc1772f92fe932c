/*
 * Status input: a device type, the device held as a DataContractBase, a list of work order numbers
 * and a requestor id.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM.Enum;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public class DispenserStatusInputDataContract:DataContractBase
	{
		[DataMember]
		public DeviceType DeviceType { get; set; }

		[DataMember]
		public DataContractBase Device { get; set; }

		[DataMember]
		public List<string> WorkOrderNumbers { get; set; }

		[DataMember]
		public string RequestorId { get; set; }
	}
}
