/*
 * Carries the inputs for one inventory adjustment: pack and product ids, pack size level,
 * quantities, source, operation id, UPC and comment. It has no base contract and no validation or
 * display attributes, so every field is a plain DataMember with no range or length check.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Commerce
{
	[DataContract]
	public class ProcessInventoryAdjustmentDataContract
    {
		[DataMember]
		public Guid PackUniqueId { get; set; }

		[DataMember]
		public PackSizeLevel PackSizeLevel { get; set; }

		[DataMember]
		public decimal Quantity { get; set; }

		[DataMember]
		public decimal PackSizeQuantity { get; set; }

		[DataMember]
		public InventorySource Source { get; set; }

		[DataMember]
		public string Comment { get; set; }

		[DataMember]
		public Guid OperationUniqueId { get; set; }

		[DataMember]
		public string Upc { get; set; }

		[DataMember]
		public Guid ProductUniqueId { get; set; }
	}
}
