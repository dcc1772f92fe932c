/*
 * Extends the general search criteria with a province and a service date, so clinical service
 * subtype searches can be limited to one Canadian province at a given date.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
	[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1302:InterfaceNamesMustBeginWithI", Justification = "Grouped here for simplicity")]
	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "Grouped here for simplicity")]
	[DataContract]
	public class ClinicalServiceSubTypeSearchCriteriaDataContract : SearchCriteriaDataContract
	{
		[DataMember]
		public EnumCanadaProvince Province { get; set; }

		/// <summary>
		/// Non-nullable, so when it is left unset it holds DateTime.MinValue rather than no value.
		/// </summary>
		[DataMember]
		public DateTime ServiceDate { get; set; }
	}
}
