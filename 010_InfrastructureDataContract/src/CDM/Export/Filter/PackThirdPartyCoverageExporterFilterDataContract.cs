/*
 * Pack coverage export filter keyed by a ProductThirdPartyCoverageUniqueId attribute rather than
 * by a pack id.
 */
using System;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
	public class PackThirdPartyCoverageExporterFilterDataContract : BaseExporterFilterDataContract
	{
		[System.Xml.Serialization.XmlAttribute]
		public System.Guid ProductThirdPartyCoverageUniqueId { get; set; }
	}
}
