using System;
using System.Linq;
using Infrastructure.Common.Helpers;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// Keeps only the options whose Type is Pharmacy. A null array yields an empty one.
    /// </summary>
    public static class PharmacyDispensingOptionDataContractExtensions
	{
		/// <summary>
		/// Returns an array containing pharmacy dispensing options associated to a patient for this kind of prescription
		/// </summary>
		/// <param name="dispensingOptions">source to filter</param>
		public static PharmacyDispensingOptionDataContract[] FilterPatientPharmacyDispensingOptionsForPrescription(
			this PharmacyDispensingOptionDataContract[] dispensingOptions)
		{
			if (null == dispensingOptions)
			{
				return new PharmacyDispensingOptionDataContract[] {};
			}
			return dispensingOptions.Where(
																d =>
																d.Type
																==
																Infrastructure.DataContract.Enum.DispensingOptionType.
																	Pharmacy
			).ToArray();
		}
	}
}
