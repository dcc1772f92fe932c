/*
 * Describes a lab test: its name, primary and secondary value definitions each paired with a
 * display name, two visibility flags, formulas, a comment, and active and reset-to-default flags.
 */
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
	[DataContract]
	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "Grouped in one file for simplicity")]
	public class LabTestDataContract : CdmDataContractBase
	{
		[DataMember]
		public StringDataContract Name { get; set; }

		/// <summary>
		/// Neither definition list is initialized here, so each stays null until assigned or
		/// deserialized with a value, and callers should check before iterating.
		/// </summary>
		[DataMember]
		public List<LabTestDefinitionDataContract> PrimaryValueDefinitions { get; set; }

		[DataMember]
		public List<LabTestDefinitionDataContract> SecondaryValueDefinitions { get; set; }

		[DataMember]
		public StringDataContract PrimaryValueName { get; set; }

		[DataMember]
		public StringDataContract SecondaryValueName { get; set; }

		[DataMember]
		public bool IsLimbVisible { get; set; }

		[DataMember]
		public bool IsTimeOfTestVisible { get; set; }

		/// <summary>
		/// Formulas is a single LabTestFormula value, not a collection of formulas.
		/// </summary>
		[DataMember]
		public LabTestFormula Formulas { get; set; }

		[DataMember]
		public string Comment { get; set; }

		[DataMember]
		public bool Active { get; set; }

		[DataMember]
		public bool IsResetableToDefault { get; set; }
	}
}
