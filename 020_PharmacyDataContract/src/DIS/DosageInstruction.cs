/*
 * Defines the serializable dosage instruction of a prescription: coded and described route, unit
 * and site data, the administration period, maximum dosages, structured dosages and the medication
 * or compound involved. Both classes implement ICloneable by building a new object from their
 * members. DosageInstruction clones each nested contract and rebuilds each list. StructuredDosage
 * holds only strings and enum values, so a member copy already gives an independent object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.DIS;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.DIS
{
	[DataContract]
	public class DosageInstruction: DataContractBase, ICloneable
	{
		[DataMember]
		public long PrescriptionId { get; set; }

		[DataMember]
		public short DosageIndex { get; set; }

		[DataMember]
		public string SigDecoded { get; set; }

		[DataMember]
		public List<MaximumDosageInformation> MaximumDosage { get; set; }

		[DataMember]
		public string AdditionalInstructions { get; set; }

		[DataMember]
		public DateTime? AdministrationPeriodStart { get; set; }

		[DataMember]
		public DateTime? AdministrationPeriodEnd { get; set; }

		[DataMember]
		public string AdministrationUnitCode { get; set; }

		[DataMember]
		public StringDataContract AdministrationUnitCodeDescription { get; set; }

		[DataMember]
		public string RouteCode { get; set; }

		[DataMember]
		public StringDataContract RouteCodeDescription { get; set; }

		[DataMember]
		public Guid RouteCodeUniqueId { get; set; }

		[DataMember]
		public List<string> AdministrationSites { get; set; }

		[DataMember]
		public List<StringDataContract> AdministrationSitesDescription { get; set; }        

		[DataMember]
		public List<StructuredDosage> StructuredDosages { get; set; }

		[DataMember]
		public DisMedication Medication { get; set; }

		[DataMember]
		public PrescriptionCompoundDataContract Compound { get; set; }

		/// <summary>
		/// Returns a deep copy that keeps the same Id and UniqueId, so UniqueId comparisons treat
		/// the clone as the same record. Each list is rebuilt, so adding or removing items on the
		/// clone leaves the original untouched; a null list stays null and a null element stays a
		/// null element. AdministrationSites needs only ToList because strings are immutable.
		/// Nested contracts go through Clone followed by as, so a Clone that returned another type
		/// would leave null.
		/// </summary>
		public object Clone()
		{
			return new DosageInstruction
				   {
					   Id = Id,
					   UniqueId = UniqueId,
					   PrescriptionId = PrescriptionId,
					   DosageIndex = DosageIndex,
					   SigDecoded = SigDecoded,
					   MaximumDosage = MaximumDosage != null ? MaximumDosage.Select(md => md?.Clone() as MaximumDosageInformation).ToList() : null,
					   AdditionalInstructions = AdditionalInstructions,
					   AdministrationPeriodStart = AdministrationPeriodStart,
					   AdministrationPeriodEnd = AdministrationPeriodEnd,
					   AdministrationUnitCode = AdministrationUnitCode,
					   AdministrationUnitCodeDescription = AdministrationUnitCodeDescription?.Clone() as StringDataContract,
					   RouteCode = RouteCode,
					   RouteCodeDescription = RouteCodeDescription?.Clone() as StringDataContract,
					   RouteCodeUniqueId = RouteCodeUniqueId,
					   AdministrationSites = AdministrationSites != null ? AdministrationSites.ToList() : null,
					   AdministrationSitesDescription = AdministrationSitesDescription != null ? AdministrationSitesDescription.Select(asd => asd?.Clone() as StringDataContract).ToList() : null,
					   StructuredDosages = StructuredDosages != null ? StructuredDosages.Select(sd => sd?.Clone() as StructuredDosage).ToList() : null,
					   Medication = Medication?.Clone() as DisMedication,
					   Compound = Compound?.Clone() as PrescriptionCompoundDataContract,
				   };
		}
	}

	/// <summary>
	/// Numbers are kept as strings and each unit as an ObservationUnit value. For example, a
	/// frequency is a numerator and denominator pair with a unit on the denominator, and interval
	/// and dosage rate each have a low and a high value with separate units.
	/// </summary>
	public class StructuredDosage: ICloneable
	{
		[DataMember]
		public string Dosage { get; set; }

		[DataMember]
		public string Sequence { get; set; }

		[DataMember]
		public string FrequencyNumerator { get; set; }

		[DataMember]
		public string FrequencyDenominator { get; set; }

		[DataMember]
		public Infrastructure.DataContract.Enum.ObservationUnit FrequencyDenominatorUnit { get; set; }

		[DataMember]
		public string IntervalLowValue { get; set; }

		[DataMember]
		public string IntervalHighValue { get; set; }

		[DataMember]
		public Infrastructure.DataContract.Enum.ObservationUnit IntervalLowUnit { get; set; }

		[DataMember]
		public Infrastructure.DataContract.Enum.ObservationUnit IntervalHighUnit { get; set; }

		[DataMember]
		public string DosageRateLowValue { get; set; }

		[DataMember]
		public string DosageRateHighValue { get; set; }

		[DataMember]
		public Infrastructure.DataContract.Enum.ObservationUnit DosageRateLowUnit { get; set; }

		[DataMember]
		public Infrastructure.DataContract.Enum.ObservationUnit DosageRateHighUnit { get; set; }

		[DataMember]
		public string AdditionalInstruction { get; set; }

		/// <summary>
		/// A member-wise copy; every member is a string or an enum value, so the copy shares
		/// nothing mutable with the original.
		/// </summary>
		public object Clone()
		{
			return new StructuredDosage
				   {
					   Dosage = Dosage,
					   Sequence = Sequence,
					   FrequencyNumerator = FrequencyNumerator,
					   FrequencyDenominator = FrequencyDenominator,
					   FrequencyDenominatorUnit = FrequencyDenominatorUnit,
					   IntervalLowValue = IntervalLowValue,
					   IntervalHighValue = IntervalHighValue,
					   IntervalLowUnit = IntervalLowUnit,
					   IntervalHighUnit = IntervalHighUnit,
					   DosageRateLowValue = DosageRateLowValue,
					   DosageRateHighValue = DosageRateHighValue,
					   DosageRateLowUnit = DosageRateLowUnit,
					   DosageRateHighUnit = DosageRateHighUnit,
					   AdditionalInstruction = AdditionalInstruction
				   };
		}
	}
}
