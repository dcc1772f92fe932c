/*
 * Price quote export filter that requires a price code, quantity and duration through data
 * annotations, which only a validator enforces; XmlSerializer fills an absent decimal with 0.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
	public class PriceQuoteExporterFilterDataContract : BaseExporterFilterDataContract
	{
		[XmlAttribute]
		public Guid PackUniqueId { get; set; }

		[XmlAttribute]
		public string Upc { get; set; }

		[Required]
		[XmlAttribute]
		public string PriceCode { get; set; }

		[Required]
		[XmlAttribute]
		public decimal Quantity { get; set; }

		[Required]
		[XmlAttribute]
		public decimal Duration { get; set; }
	}
}
