/*
 * Decides whether a patient card should be used to claim a prescription service, based on the
 * card's status, whether the pack is covered, and any saved per-card claim selections. A claim
 * status entry is tied to a card by its patient card id when one is present, and otherwise by the
 * card id. Its IsToClaim flag marks the card as selected or deselected. IsPatientCardEffective
 * checks the card through the private helpers in a fixed order: deactivation first, then a new or
 * existing claim, then the inactive-card exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pharmacy.Common.Interface;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Infrastructure.DataContract.Common;

namespace Pharmacy.Common.Helper
{
  public class ClaimStatusHelper : IClaimStatusHelper
  {
    /// <summary>
    /// True when some card of the given third party is either Active and not deselected by any
    /// status, or Inactive and explicitly selected by one. With a null claimStatus, only Active
    /// cards qualify.
    /// </summary>
    public static bool IsPatientCardToClaim(PatientCardDataContract[] cards,
      PrescriptionServiceClaimStatusDataContract[] claimStatus, Guid thirdPartyUniqueId)
    {
      var card = cards.FirstOrDefault(
        pc => pc.ThirdPartyUniqueId == thirdPartyUniqueId &&
              ((pc.Status.Equals(TypeState.Active) &&
                (claimStatus == null || !claimStatus.Any(c =>
                   (c.PatientCardUniqueId.HasValue
                     ? c.PatientCardUniqueId.Value == pc.UniqueId
                     : c.CardUniqueId == pc.Card.UniqueId) && c.IsToClaim == false))) ||
               (pc.Status.Equals(TypeState.Inactive) && claimStatus != null && claimStatus.Any(c =>
                  (c.PatientCardUniqueId.HasValue
                    ? c.PatientCardUniqueId.Value == pc.UniqueId
                    : c.CardUniqueId == pc.Card.UniqueId) && c.IsToClaim == true))));
      return card != null;
    }

    public bool IsPatientCardEffective(PatientCardDataContract patientCard,
      PrescriptionServiceClaimStatusDataContract[] claimStatus, bool packIsCovered, bool useInactiveCard)
    {
      // A null or empty claimStatus means there are no saved selections, so only the card's status
      // and the pack coverage decide.
      var updateExistingClaim = claimStatus != null && claimStatus.Length > 0;

      // A deactivation date of today already counts: a card deactivated today is rejected, while
      // one deactivated tomorrow still passes.
      if (patientCard == null || (patientCard.ThirdPartyDeactivationDate.HasValue &&
                                  patientCard.ThirdPartyDeactivationDate.Value.Date <= DateTime.Today))
      {
        return false;
      }

      if (!updateExistingClaim && IsCardActiveAndPackCovered(patientCard, packIsCovered))
      {
        return true;
      }

      if (updateExistingClaim && IsPatientCardEffectiveWithClaimStatus(claimStatus, patientCard, packIsCovered))
      {
        return true;
      }

      // This is reached when the earlier checks fail, in either branch. Example: an Active,
      // covered card with a status entry marked IsToClaim false fails both helpers and is not
      // Inactive, so the result is false.
      return IsInactiveAcceptedCardWithCoveredPack(patientCard, useInactiveCard, packIsCovered);
    }

    /// <summary>
    /// Passes false for useInactiveCard, so the inactive-card fallback never succeeds through this
    /// overload.
    /// </summary>
    public bool IsPatientCardEffective(PatientCardDataContract patientCard,
      PrescriptionServiceClaimStatusDataContract[] claimStatus, bool packIsCovered)
    {
      return IsPatientCardEffective(patientCard, claimStatus, packIsCovered, false);
    }

    private static bool IsCardActiveAndPackCovered(PatientCardDataContract patientCard, bool packIsCovered)
    {
      return patientCard.Status == TypeState.Active & packIsCovered;
    }

    private static bool IsPatientCardEffectiveWithClaimStatus(
      PrescriptionServiceClaimStatusDataContract[] claimStatus, PatientCardDataContract patientCard, bool packIsCovered)
    {
      return IsClaimStatusForPatientCardSelected(claimStatus, patientCard) ||
             IsPatientCardActiveAndClaimStatusNotDeselectedAndPackCovered(claimStatus, patientCard, packIsCovered);
    }

    /// <summary>
    /// A selection wins even when the pack is not covered. The Card null check comes first, so a
    /// card with no Card never matches any status, not even by patient card id.
    /// </summary>
    private static bool IsClaimStatusForPatientCardSelected(
      IEnumerable<PrescriptionServiceClaimStatusDataContract> claimStatus, PatientCardDataContract patientCard)
    {
      return (patientCard.Status == TypeState.Active || patientCard.Status == TypeState.Inactive) &&
             claimStatus.Any(cs => (patientCard.Card != null) && (cs.PatientCardUniqueId.HasValue
               ? cs.PatientCardUniqueId.Value == patientCard.UniqueId
               : cs.CardUniqueId == patientCard.Card.UniqueId) && cs.IsToClaim == true);
    }

    private static bool IsPatientCardActiveAndClaimStatusNotDeselectedAndPackCovered(
      IEnumerable<PrescriptionServiceClaimStatusDataContract> claimStatus, PatientCardDataContract patientCard,
      bool packIsCovered)
    {
      return patientCard.Status == TypeState.Active && !claimStatus.Any(cs => (patientCard.Card != null) &&
                                                                              (cs.PatientCardUniqueId.HasValue
                                                                                ? cs.PatientCardUniqueId.Value ==
                                                                                  patientCard.UniqueId
                                                                                : cs.CardUniqueId ==
                                                                                  patientCard.Card.UniqueId) && cs
                                                                               .IsToClaim == false) && packIsCovered;
    }

    private bool IsInactiveAcceptedCardWithCoveredPack(PatientCardDataContract patientCard, bool useInactiveCard,
      bool packIsCovered)
    {
      // & binds tighter than &&, so the card must belong to one of these two third parties and
      // also be Inactive, with both flags true.
      return (patientCard.ThirdPartyUniqueId == ConstantUniqueIds.RamqThirdPartyUniqueId ||
              patientCard.ThirdPartyUniqueId == ConstantUniqueIds.OdbThirdPartyUniqueId) &&
             patientCard.Status == TypeState.Inactive & useInactiveCard & packIsCovered;
    }
  }
}
