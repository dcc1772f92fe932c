/*
 * Defines one value of a lab test: the owning test, its unit, an optional normal range, whether it
 * is the primary value, a reference text and an active flag.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
	[DataContract]
	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "Grouped in one file for simplicity")]
	public class LabTestDefinitionDataContract : CdmDataContractBase
	{
		[DataMember]
		public Guid LabTestUniqueId { get; set; }

		[DataMember]
		public LabTestUnit Unit { get; set; }

		/// <summary>
		/// Each bound may be null on its own; nothing in this class checks that MinNormalValue does
		/// not exceed MaxNormalValue.
		/// </summary>
		[DataMember]
		public decimal? MinNormalValue { get; set; }

		[DataMember]
		public decimal? MaxNormalValue { get; set; }

		[DataMember]
		public bool IsPrimaryValue { get; set; }

		[DataMember]
		public string Reference { get; set; }

		[DataMember]
		public bool Active { get; set; }
	}
}
