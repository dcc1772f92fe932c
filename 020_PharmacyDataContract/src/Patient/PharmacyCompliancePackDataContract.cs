/*
 * Holds a patient's pharmacy compliance pack option as a clinical information item, with cloning
 * and value comparison. It also adds array extensions that keep only default options or test
 * whether two sets of packs match. IsSameCompliancePacks relies on IsEqual for each comparison, so
 * a field missing from IsEqual never affects whether two sets count as the same.
 */
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;

namespace Pharmacy.DataContract.Patient
{
	[DataContract]
	[UssIncluded(Name = "PharmacyCompliancePack")]
	public class PharmacyCompliancePackDataContract : ClinicalInformationItemDataContract
	{
        [DataMember]
        [UssIncluded(Name = "IsDefaultOption")]
        public bool IsDefaultOption { get; set; }

		[DataMember]
		[ValidEnumValidator]
        [UssIncluded(Name = "PrintingFormat")]
		public CompliancePackPrintingFormat? PrintingFormat { get ; set; }

		[DataMember]
        [UssIncluded(Name = "PackagingType")]
		public long? PackagingType { get; set; }

		[DataMember]
        [UssIncluded(Name = "ToCrush")]
		public bool ToCrush { get; set; }

		[DataMember]
        [UssIncluded(Name = "PackAlone")]
		public bool PackAlone { get; set; }

		[DataMember]
		public long? PrescriptionId { get; set; }

		/// <summary>
		/// IsEqual compares this template only by its UniqueId and Id.
		/// </summary>
		[DataMember]
		public DataContractBase PrintingTemplate { get; set; }

        [DataMember]
        public string PrintingTemplateName { get; set; }

		/// <summary>
		/// Allocates a new pack and fills it through Clone(copy).
		/// </summary>
		public override object Clone()
        {
			var copy = new PharmacyCompliancePackDataContract();

            Clone(copy);

			return copy;
		}

		/// <summary>
		/// Copies the base fields first through base.Clone, then the pack settings.
		/// PrintingTemplate is converted with ToDataContractBase, and stays null when the source is
		/// null.
		/// </summary>
		public virtual void Clone(PharmacyCompliancePackDataContract compliancePack)
        {
			base.Clone(compliancePack);

            compliancePack.IsDefaultOption = IsDefaultOption;
			compliancePack.PrescriptionId = PrescriptionId;
			compliancePack.PrintingFormat = PrintingFormat;
			compliancePack.PackagingType = PackagingType;
			compliancePack.PackAlone = PackAlone;
			compliancePack.ToCrush = ToCrush;
			compliancePack.PrintingTemplate =
				PrintingTemplate != null
				? PrintingTemplate.ToDataContractBase()
				: null;
		}

		/// <summary>
		/// otherCompliancePack must not be null. Compares the six pack settings by value and the
		/// template by Id and UniqueId: two null templates match, one null against a non-null does
		/// not.
		/// </summary>
		public bool IsEqual(PharmacyCompliancePackDataContract otherCompliancePack)
        {
            return IsDefaultOption == otherCompliancePack.IsDefaultOption
				&& PrescriptionId == otherCompliancePack.PrescriptionId
				&& PrintingFormat == otherCompliancePack.PrintingFormat
				&& PackagingType == otherCompliancePack.PackagingType
				&& PackAlone == otherCompliancePack.PackAlone
				&& ToCrush == otherCompliancePack.ToCrush
				&& (
					PrintingTemplate == null && otherCompliancePack.PrintingTemplate == null
					||
					PrintingTemplate != null && otherCompliancePack.PrintingTemplate != null
					&& PrintingTemplate.UniqueId == otherCompliancePack.PrintingTemplate.UniqueId
					&& PrintingTemplate.Id == otherCompliancePack.PrintingTemplate.Id
				);
		}
	}

	public static class PharmacyCompliancePackDataContractExtensions
	{
		/// <summary>
		/// Returns an array containing pharmacy compliance packs associated to a patient for this kind of prescription
		/// </summary>
        /// <param name="compliancePacks">source to filter</param>
		public static PharmacyCompliancePackDataContract[] FilterPatientPharmacyCompliancePacksForPrescription(
			this PharmacyCompliancePackDataContract[] compliancePacks)
		{
			// A null source yields an empty array, so callers can chain on the result without a
			// null check.
			if (null == compliancePacks)
            {
                return new PharmacyCompliancePackDataContract[] { };
            }

			// Keeps only packs flagged as the default option, in their original order.
			return compliancePacks.Where(d => d.IsDefaultOption).ToArray();
		}

		public static bool IsSameCompliancePacks(this PharmacyCompliancePackDataContract[] pharmacyCompliancePacks, 
                                                 PharmacyCompliancePackDataContract[] otherPharmacyCompliancePacks)
        {
			// Two nulls count as the same; one null against a non-null counts as different.
			if (pharmacyCompliancePacks == null && otherPharmacyCompliancePacks == null)
			{
				return true;
			}
			if (pharmacyCompliancePacks != null && otherPharmacyCompliancePacks == null 
				|| pharmacyCompliancePacks == null && otherPharmacyCompliancePacks != null)
			{
				return false;
			}

			// Arrays of different sizes are rejected here before the nested scan.
			if (pharmacyCompliancePacks.Length != otherPharmacyCompliancePacks.Length)
			{
				return false;
			}

			// Every pack in the first array must equal some pack in the second. Matches are not
			// paired one to one, so [A, A] and [A, B] count as the same, and order is ignored.
			return pharmacyCompliancePacks.All(
				d => otherPharmacyCompliancePacks.Any(o => d.IsEqual(o))
			);
		}
	}
}
