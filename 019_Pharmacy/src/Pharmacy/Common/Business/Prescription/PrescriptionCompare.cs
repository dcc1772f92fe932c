/*
 * Compares an old and a new version of a prescription service field group by field group and
 * reports whether they match. IsPricingOrClaimFieldsEquals chains most of the other checks with
 * short-circuit &&, so the first mismatching group ends the evaluation. The class keeps no state,
 * and each method reads only its two arguments plus the optional patient card list. Several
 * helpers dereference nested parts such as PrescriptionServiceSpecific without null checks, so
 * they expect both services to be non-null. The account and release-status comparisons are public
 * on their own and are not part of the combined check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.Common;
using Pharmacy.Common.Business.Common;
using Pharmacy.Common.Interface;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.Common.Business.Prescription
{
	public class PrescriptionCompare : IPrescriptionCompare
	{

		/// <summary>
		/// Both null counts as equal and exactly one null as unequal; this guard is what protects
		/// the helpers that dereference without checking. The final negation makes a price code
		/// going from locked to unlocked count as a difference even when every compared field
		/// matches.
		/// </summary>
		public bool IsPricingOrClaimFieldsEquals(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService, IList<PatientCardDataContract> patientCards)
		{
			if (oldService == null && newService == null) return true;
			if (oldService == null || newService == null) return false;

			return
				IsSpecialConsiderationFieldsEquals(oldService, newService) &&
				IsPricingFieldsEquals(oldService, newService) &&
				IsClaimFieldsEquals(oldService, newService) &&
				IsFieldsEquals(oldService, newService) && 
				IsClaimFieldAskForReclaimEquals(oldService, newService, patientCards) &&
				IsCompliancePackEquals(oldService, newService) &&
				IsCompoundExternalPreparationFieldEqual(oldService, newService) &&
				IsRamqCompoundingCapsulesEqual(oldService, newService) &&
				!IsPriceCodeIsUnlock(oldService, newService);
		}

		public bool IsSpecialConsiderationFieldsEquals(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService, bool compareAutomaticSelection = true)
		{
			// The null-conditional chain can pass null lists to CommonCompare, which decides how
			// missing special considerations compare.
			return CommonCompare.IsSpecialConsiderationFieldsEquals(
				oldService?.PrescriptionServiceSpecific?.SpecialConsiderations, newService?.PrescriptionServiceSpecific?.SpecialConsiderations, compareAutomaticSelection);
		}

		public bool IsPricingFieldsEquals(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService)
		{
			// UnitCost is compared with a precision argument of 4, while the fee and total amounts
			// use 2.
			return
				CommonCompare.IsStringEquals(newService.PrescriptionServiceSpecific.PriceCode, oldService.PrescriptionServiceSpecific.PriceCode) &&
				CommonCompare.IsDecimalEquals(newService.PrescriptionServiceSpecific.PharmacistFee, oldService.PrescriptionServiceSpecific.PharmacistFee, 2) &&
				CommonCompare.IsDecimalEquals(newService.PrescriptionServiceSpecific.AdditionalFee, oldService.PrescriptionServiceSpecific.AdditionalFee, 2) &&
				CommonCompare.IsDecimalEquals(newService.PrescriptionServiceSpecific.UnitCost, oldService.PrescriptionServiceSpecific.UnitCost, 4) &&
				CommonCompare.IsDecimalEquals(newService.PrescriptionServiceSpecific.TotalCost, oldService.PrescriptionServiceSpecific.TotalCost, 2)  &&
				CommonCompare.IsDecimalEquals(newService.PrescriptionServiceSpecific.CompoundingCharge, oldService.PrescriptionServiceSpecific.CompoundingCharge, 2) &&
				CommonCompare.IsDecimalEquals(newService.PrescriptionServiceSpecific.SpecialServiceFee, oldService.PrescriptionServiceSpecific.SpecialServiceFee, 2);
		}

		public bool IsClaimFieldsEquals(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService)
		{
			// Both lists null means equal. A null list on one side and an empty list on the other
			// also falls through to true. A null list against a non-empty one reaches the inner
			// else and returns false.
			if (oldService.PrescriptionServiceSpecific.PrescriptionServiceClaimStatus != null || newService.PrescriptionServiceSpecific.PrescriptionServiceClaimStatus != null)
			{
				if (oldService.PrescriptionServiceSpecific.PrescriptionServiceClaimStatus != null || newService.PrescriptionServiceSpecific.PrescriptionServiceClaimStatus.Any())
				{
					if (oldService.PrescriptionServiceSpecific.PrescriptionServiceClaimStatus == null || oldService.PrescriptionServiceSpecific.PrescriptionServiceClaimStatus.Any() || newService.PrescriptionServiceSpecific.PrescriptionServiceClaimStatus != null)
					{
						if (oldService.PrescriptionServiceSpecific.PrescriptionServiceClaimStatus != null && newService.PrescriptionServiceSpecific.PrescriptionServiceClaimStatus != null)
						{
							// Card ids are compared as sorted sequences, so order is ignored but
							// duplicates must match in number. For example, old cards to claim {B,
							// A} and new {A, B} match. Entries whose IsToClaim is null are left
							// out of both this comparison and the next one.
							if (
								!oldService.PrescriptionServiceSpecific.PrescriptionServiceClaimStatus.Where(s => s.IsToClaim.HasValue && s.IsToClaim.Value).Select(s => s.CardUniqueId).Select(g => g)
									.OrderBy(g => g).SequenceEqual(
										newService.PrescriptionServiceSpecific.PrescriptionServiceClaimStatus.Where(s => s.IsToClaim.HasValue && s.IsToClaim.Value).Select(s => s.CardUniqueId).Select(g => g)
											.OrderBy(g => g))) return false;

							// The same comparison runs for cards explicitly marked not to claim. A
							// card moving from "claim" to "don't claim" therefore fails the check
							// above.
							if (oldService.PrescriptionServiceSpecific.PrescriptionServiceClaimStatus != null && newService.PrescriptionServiceSpecific.PrescriptionServiceClaimStatus != null &&
								!oldService.PrescriptionServiceSpecific.PrescriptionServiceClaimStatus.Where(s => s.IsToClaim.HasValue && !s.IsToClaim.Value).Select(s => s.CardUniqueId).Select(g => g)
									.OrderBy(g => g).SequenceEqual(
										newService.PrescriptionServiceSpecific.PrescriptionServiceClaimStatus.Where(s => s.IsToClaim.HasValue && !s.IsToClaim.Value).Select(s => s.CardUniqueId).Select(g => g)
											.OrderBy(g => g))) return false;
						}
						else return false;
					}
				}
			}
			else return true;

			return true;
		}

		public bool IsFieldsEquals(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService)
		{
			if (oldService == null && newService == null) return true;
			if (oldService == null || newService == null) return false;
			// A null DaysSupply equals 0 here, because GetValueOrDefault turns null into 0.
			// ServiceDate is compared by calendar date only, and null against a value is unequal.
			// The compound check must return true exactly.
			if (newService.Common.PrescriberUniqueId == oldService.Common.PrescriberUniqueId
				&& newService.Common.ProductPackUniqueId == oldService.Common.ProductPackUniqueId
				&& ((!newService.Common.DaysSupply.HasValue && !oldService.Common.DaysSupply.HasValue) || newService.Common.DaysSupply.GetValueOrDefault() == oldService.Common.DaysSupply.GetValueOrDefault())

				&& CommonCompare.IsDecimalEquals(newService.PrescriptionServiceSpecific.QtyIssued, oldService.PrescriptionServiceSpecific.QtyIssued, 2)
				&& ((!newService.PrescriptionServiceSpecific.ServiceDate.HasValue && !oldService.PrescriptionServiceSpecific.ServiceDate.HasValue) || (newService.PrescriptionServiceSpecific.ServiceDate.HasValue && oldService.PrescriptionServiceSpecific.ServiceDate.HasValue && newService.PrescriptionServiceSpecific.ServiceDate.Value.Date == oldService.PrescriptionServiceSpecific.ServiceDate.Value.Date))
				&& newService.PrescriptionServiceSpecific.ProductSubstitution == oldService.PrescriptionServiceSpecific.ProductSubstitution
				&& newService.PrescriptionSpecific.ClinicalServiceSubTypeUniqueId == oldService.PrescriptionSpecific.ClinicalServiceSubTypeUniqueId
				&& newService.PrescriptionSpecific.ClinicalServiceReferenceProductPackUniqueId == oldService.PrescriptionSpecific.ClinicalServiceReferenceProductPackUniqueId
				&& oldService.IsSameCompoundAsOtherPrescription(newService) == true
			)
				return true;
			else
				return false;
		}


		public bool IsClaimFieldAskForReclaimEquals(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService, IList<PatientCardDataContract> patientCards)
		{
			if (oldService == null && newService == null) return true;
			if (oldService == null || newService == null) return false;

			// NumberOfRefills follows the same rule, so null equals 0. StopDate is compared by
			// date only, and null against a value is unequal.
			if (((!newService.PrescriptionSpecific.NumberOfRefills.HasValue && !oldService.PrescriptionSpecific.NumberOfRefills.HasValue) || newService.PrescriptionSpecific.NumberOfRefills.GetValueOrDefault(0) == oldService.PrescriptionSpecific.NumberOfRefills.GetValueOrDefault(0))
				&& ((!newService.PrescriptionSpecific.StopDate.HasValue && !oldService.PrescriptionSpecific.StopDate.HasValue) || (newService.PrescriptionSpecific.StopDate.HasValue && oldService.PrescriptionSpecific.StopDate.HasValue && newService.PrescriptionSpecific.StopDate.Value.Date == oldService.PrescriptionSpecific.StopDate.Value.Date))
				&& CommonCompare.IsDecimalEquals(newService.PrescriptionSpecific.QtyPrescribed, oldService.PrescriptionSpecific.QtyPrescribed, 2)
				&& newService.PrescriptionSpecific.IncludeInCompliancePack == oldService.PrescriptionSpecific.IncludeInCompliancePack
				&& IsPatientCardsRelatedFieldsEquals(oldService, newService, patientCards))

				return true;
			else
				return false;
		}

		public bool IsCompliancePackEquals(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService)
		{
			// A null pack array is treated as empty, so null and empty compare equal.
			var oldCompliancePacks = oldService.PrescriptionSpecific.PharmacyCompliancePacks ?? new PharmacyCompliancePackDataContract[] { };
			var newCompliancePacks = newService.PrescriptionSpecific.PharmacyCompliancePacks ?? new PharmacyCompliancePackDataContract[] { };
			
			if (oldCompliancePacks.Length != newCompliancePacks.Length) return false;
				
			// Each non-null old pack must have some new pack with the same Name. Together with the
			// equal lengths this passes reordered packs. It also passes old {A, A} against new {A,
			// B}, since only old-to-new presence is checked.
			if (oldCompliancePacks.FirstOrDefault(ocp => ocp != null && !newCompliancePacks.Any(ncp => ncp != null && CommonCompare.IsStringEquals(ncp.Name, ocp.Name))) != null) return false;

			return true;
		}

		public bool IsCompoundExternalPreparationFieldEqual(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService)
		{
			// A difference counts only when both are compounds prepared for another establishment
			// and EmergencyTransportation or PackagingFee differs. If just one side is prepared
			// elsewhere, this returns true. Short-circuiting keeps Compound from being read unless
			// IsCompound returned true.
			if (oldService.IsCompound() && oldService.Common.Compound.IsPreparedForAnotherEstablishment
			                            && newService.IsCompound() && newService.Common.Compound.IsPreparedForAnotherEstablishment &&
			                            (oldService.Common.Compound.EmergencyTransportation != newService.Common.Compound.EmergencyTransportation ||
			                             oldService.Common.Compound.PackagingFee != newService.Common.Compound.PackagingFee))
				return false;

			return true;
		}

		public bool IsRamqCompoundingCapsulesEqual(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService)
		{
			// Services where either side is not a compound always pass this check.
			if (oldService.IsCompound() && newService.IsCompound())
			{
				if (oldService.IsRamqCompoundingCapsules() != newService.IsRamqCompoundingCapsules())
				{
					return false;
				}

				if (oldService.IsRamqCompoundingCapsules() && newService.IsRamqCompoundingCapsules())
				{
					if (oldService.Common.Compound.IsPreparedWithCapsuleFiller != newService.Common.Compound.IsPreparedWithCapsuleFiller)
					{
						return false;
					}

					// The category is compared only when both sides have a value. A category
					// present on one side and missing on the other does not count as a difference.
					if (oldService.Common.Compound.CompoundCategoryListItemUniqueId.HasValue)
					{
						if (newService.Common.Compound.CompoundCategoryListItemUniqueId.HasValue)
						{
							if (oldService.Common.Compound.CompoundCategoryListItemUniqueId.Value != newService.Common.Compound.CompoundCategoryListItemUniqueId.Value)
							{
								return false;
							}
						}
					}
				}
			}
			
			return true;
		}

		public bool IsPriceCodeIsUnlock(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService)
		{
			// A null service returns false, meaning "no unlock", which would not by itself fail
			// the combined check.
			if (oldService == null || newService == null) return false;

			// Only the transition from locked to unlocked returns true. Unlocked to locked, or no
			// change, returns false.
			return oldService.PrescriptionServiceSpecific.IsPriceCodeLocked && !newService.PrescriptionServiceSpecific.IsPriceCodeLocked;
		}

		public bool IsPatientCardsRelatedFieldsEquals(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService, IList<PatientCardDataContract> patientCards)
		{
			// Without a card list the written date is not compared at all.
			if (patientCards == null) return true;
			// WrittenDate matters only when a card matches ConstantUniqueIds.RamqInsuranceCard,
			// and then only its date part is compared. Entries with a null Card are skipped.
			if (patientCards.Any(c => c.Card != null && c.Card.UniqueId == ConstantUniqueIds.RamqInsuranceCard))
			{
				if ((oldService.PrescriptionSpecific.WrittenDate.Date != newService.PrescriptionSpecific.WrittenDate.Date)) return false;
			}

			return true;
		}

		public bool IsChargedToAccountFieldsEquals(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService)
		{
			if (oldService == null && newService == null) return true;
			if (oldService == null || newService == null) return false;

			// Accounts match when both are null, or when both exist with the same UniqueId. Other
			// account fields are not compared.
			return (oldService.PrescriptionServiceSpecific.Account == null && newService.PrescriptionServiceSpecific.Account == null)
					|| (oldService.PrescriptionServiceSpecific.Account != null && newService.PrescriptionServiceSpecific.Account != null && newService.PrescriptionServiceSpecific.Account.UniqueId == oldService.PrescriptionServiceSpecific.Account.UniqueId);
		}

		public bool IsReleaseStatusFieldsEquals(PrescriptionServiceDataContract oldService, PrescriptionServiceDataContract newService)
		{
			if (oldService == null && newService == null) return true;
			if (oldService == null || newService == null) return false;

			// Release statuses match when both are null or both hold the same value. A null status
			// against any value is unequal.
			return (!oldService.PrescriptionServiceSpecific.ReleaseStatus.HasValue && !newService.PrescriptionServiceSpecific.ReleaseStatus.HasValue)
				   || (oldService.PrescriptionServiceSpecific.ReleaseStatus.HasValue && newService.PrescriptionServiceSpecific.ReleaseStatus.HasValue && newService.PrescriptionServiceSpecific.ReleaseStatus == oldService.PrescriptionServiceSpecific.ReleaseStatus);
		}
	}
}
