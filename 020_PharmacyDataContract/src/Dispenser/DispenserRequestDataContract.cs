/*
 * Abstract base for a dispenser request: a message string, a device held as DataContractBase, a
 * work order number, source and requestor ids and a check-health flag.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public abstract class DispenserRequestDataContract : DataContractBase
	{
		[DataMember]
		public string Message { get; set; }

		[DataMember]
		public DataContractBase Device { get; set; }

		[DataMember]
		public string WorkOrderNumber { get; set; }

		[DataMember]
		public string SourceIdentifier { get; set; }

		[DataMember]
		public string RequestorId { get; set; }

		[DataMember]
		public bool IsCheckHealthRequest { get; set; }
	}
}
