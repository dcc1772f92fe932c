/*
 * Input for reading a pack's price: the pack, the pack size quantity, a service date, an optional
 * supplier, a default cost base and an IsRamq flag; it has no serialization attributes.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Infrastructure.DataContract.CDM
{
	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "Grouped in one file for simplicity")]
	public class ReadProductPackPriceDataContract
	{
		public Guid PackUniqueId { get; set; }

		public decimal PackSizeQuantity { get; set; }

		public DateTime ServiceDate { get; set; }

		public Guid? SupplierUniqueId { get; set; }

		public PriceType DefaultCostBase { get; set; }

		public bool IsRamq { get; set; }
	}
}
