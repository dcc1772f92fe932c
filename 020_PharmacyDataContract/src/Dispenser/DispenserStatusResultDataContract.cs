/*
 * One status row: a work order number and its OutputStatus. Lists of these form
 * DispenserStatusResultsDataContract.Items.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public class DispenserStatusResultDataContract:DataContractBase
	{
		[DataMember]
		public string WorkOrderNumber { get; set; }

		[DataMember]
		public OutputStatus WorkOrderStatus { get; set; }
	}
}
