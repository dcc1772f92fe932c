/*
 * Groups a product pack's pricing: arrays of prices and quantity-based prices, acquisition and
 * unit costs as decimals, and a list of pack coverages.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
	[DataContract]
	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "Grouped in one file for simplicity")]
	public class ProductPackPriceDataContract
	{
		[DataMember]
		public PriceDataContract[] Price { get; set; }

		[DataMember]
		public decimal AcquisitionCost { get; set; }

		[DataMember]
		public decimal UnitCost { get; set; }

		[DataMember]
		public PriceByQuantityDataContract[] PriceByQuantity { get; set; }

		/// <summary>
		/// None of the three collections is initialized here, so each is null until it is assigned.
		/// </summary>
		[DataMember]
		public List<PackCoverageDataContract> PackCoverages { get; set; }
	}
}
