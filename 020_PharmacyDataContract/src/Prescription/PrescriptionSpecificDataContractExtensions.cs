/*
 * Extension methods that classify a prescription-specific contract by legal status, attribute, Rx
 * status, expiry, numbering, dispensing options and external providers. Nearly all of them return
 * false for a null contract, so callers can test optional data directly. The combined checks call
 * the single-status checks and inherit their null handling. IsRxPrescribedByPharmacist and
 * FormattedNumberOfRefills read members without a null check and need a non-null contract.
 */
using System;
using System.Linq;

namespace Pharmacy.DataContract.Prescription
{
    public static class PrescriptionSpecificDataContractExtensions
    {
        /// <summary>
        /// Returned by FormattedNumberOfRefills in place of a number when the refill count is null.
        /// </summary>
        public const string NotIndicatedText = "NI";

        /// <summary>
        /// True when either the Transfer or the TransferIN member exists and reports itself as a
        /// transfer through its own IsTransfer.
        /// </summary>
        public static bool IsTransfer(this PrescriptionSpecificDataContract prescriptionSpecific)
        {
            return prescriptionSpecific != null && ((prescriptionSpecific.Transfer != null && prescriptionSpecific.Transfer.IsTransfer()) || (prescriptionSpecific.TransferIN != null && prescriptionSpecific.TransferIN.IsTransfer()));
        }

        /// <summary>
        /// Each check returns false for null, so a null contract gives false here too.
        /// </summary>
        public static bool IsNarcoticOrControlledOrTargetedSubstance(this PrescriptionSpecificDataContract prescriptionSpecific)
        {
            return prescriptionSpecific.IsNarcotic()
                || prescriptionSpecific.IsControlled()
                || prescriptionSpecific.IsTargetedSubstance();
        }

        public static bool IsNarcoticOrControlled(this PrescriptionSpecificDataContract prescriptionSpecific)
        {
            return prescriptionSpecific.IsNarcotic()
                || prescriptionSpecific.IsControlled();
        }

        public static bool IsNarcotic(this PrescriptionSpecificDataContract prescriptionSpecific)
        {
            return prescriptionSpecific != null
                && prescriptionSpecific.RxLegalStatus == Infrastructure.DataContract.Enum.RxLegalStatus.Narcotic;
        }

        public static bool IsControlled(this PrescriptionSpecificDataContract prescriptionSpecific)
        {
            return prescriptionSpecific != null
                && prescriptionSpecific.RxLegalStatus == Infrastructure.DataContract.Enum.RxLegalStatus.Controlled;
        }

        public static bool IsTargetedSubstance(this PrescriptionSpecificDataContract prescriptionSpecific)
        {
            return prescriptionSpecific != null
                && prescriptionSpecific.RxLegalStatus == Infrastructure.DataContract.Enum.RxLegalStatus.TargetedSubstance;
        }

        public static bool IsVerbal(this PrescriptionSpecificDataContract prescriptionSpecific)
        {
            return prescriptionSpecific != null
                && prescriptionSpecific.Attribute == Infrastructure.DataContract.Enum.PrescriptionAttribute.Verbal;
        }

        public static bool IsSigned(this PrescriptionSpecificDataContract prescriptionSpecific)
        {
            return prescriptionSpecific != null
                && prescriptionSpecific.Attribute == Infrastructure.DataContract.Enum.PrescriptionAttribute.Signed;
        }

        public static bool IsStopped(this PrescriptionSpecificDataContract prescriptionSpecific)
        {
            return prescriptionSpecific != null
                && prescriptionSpecific.RxStatus == Enum.RxStatus.Stopped;
        }

        /// <summary>
        /// Compares against DateTime.UtcNow, so expiry dates are expected in UTC. An expiry exactly
        /// equal to the current instant is not expired, and a missing expiry date never expires.
        /// </summary>
        public static bool IsExpired(this PrescriptionSpecificDataContract prescriptionSpecific)
        {
            if (prescriptionSpecific != null && prescriptionSpecific.RxExpiryDate is not null)
            {
                if (prescriptionSpecific.RxExpiryDate.Value < DateTime.UtcNow)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsOverTheCounter(this PrescriptionSpecificDataContract prescriptionSpecific)
        {
            return prescriptionSpecific != null
                && prescriptionSpecific.Attribute == Infrastructure.DataContract.Enum.PrescriptionAttribute.OverTheCounter;
        }

        public static bool IsReferenceRx(this PrescriptionSpecificDataContract prescriptionSpecific)
        {
            return prescriptionSpecific != null && prescriptionSpecific.Attribute == Infrastructure.DataContract.Enum.PrescriptionAttribute.ReferenceRx;
        }

        /// <summary>
        /// A null refill count means the number of refills was not indicated; a count of 0 is
        /// indicated.
        /// </summary>
        public static bool IsNumberOfRefillsNotIndicated(this PrescriptionSpecificDataContract prescriptionSpecific)
        {
            return prescriptionSpecific != null && prescriptionSpecific.NumberOfRefills is null;
        }

        /// <summary>
        /// Local and DIS, local only, and DIS only are told apart by whether the DIS number is
        /// blank and whether RxNumber is 0. For example, RxNumber 0 with a non-blank DIS number is
        /// DIS only, and a blank DIS number with RxNumber 12 is local only.
        /// </summary>
        public static bool IsRxLocalAndDis(this PrescriptionSpecificDataContract prescriptionSpecific)
        {
            return prescriptionSpecific != null && !string.IsNullOrWhiteSpace(prescriptionSpecific.RxDisNumber) && prescriptionSpecific.RxNumber != 0;
        }

        /// <summary>
        /// True if any dispensing option has an item code whose unique id equals the
        /// externally-prepared constant; options without an item code are skipped.
        /// </summary>
        public static bool IsExternallyPrepared(this PrescriptionSpecificDataContract prescriptionSpecific)
        {
            return
                prescriptionSpecific != null
                && prescriptionSpecific.DispensingOptions != null
                && prescriptionSpecific.DispensingOptions.Any(d => d.ItemCode != null && d.ItemCode.UniqueId == Infrastructure.DataContract.Common.ConstantUniqueIds.ExternallyPrepared);
        }

        public static bool IsRxLocalOnly(this PrescriptionSpecificDataContract prescriptionSpecific)
        {
            return prescriptionSpecific != null && string.IsNullOrWhiteSpace(prescriptionSpecific.RxDisNumber) && prescriptionSpecific.RxNumber != 0;
        }

        /// <summary>
        /// Treats a null RxNumber the same as 0 when deciding that only a DIS number exists.
        /// </summary>
        public static bool IsRxDisOnly(this PrescriptionSpecificDataContract prescriptionSpecific)
        {
            return prescriptionSpecific != null && !string.IsNullOrWhiteSpace(prescriptionSpecific.RxDisNumber) && (prescriptionSpecific.RxNumber == null || prescriptionSpecific.RxNumber == 0);
        }

        /// <summary>
        /// Has no null check, so the contract must not be null.
        /// </summary>
        public static bool IsRxPrescribedByPharmacist(this PrescriptionSpecificDataContract prescriptionSpecific)
        {
            return prescriptionSpecific.RxPrescriberType == Enum.RxPrescriberType.LocalPharmacist;
        }

        public static bool IsAdministrativeService(this PrescriptionSpecificDataContract prescriptionSpecific)
        {
            return prescriptionSpecific != null && prescriptionSpecific.Attribute == Infrastructure.DataContract.Enum.PrescriptionAttribute.AdministrativeService;
        }
        public static bool HasExternalProviders(this PrescriptionSpecificDataContract prescriptionSpecific)
        {
            return prescriptionSpecific != null && prescriptionSpecific.ExternalProviders is not null && prescriptionSpecific.ExternalProviders.Length > 0;
        }

        public static bool HasExternalProvider(this PrescriptionSpecificDataContract prescriptionSpecific, Guid serviceUniqueId)
        {
            // Checks for presence first, so a null or empty provider array gives false before
            // Contains runs.
            return prescriptionSpecific.HasExternalProviders() && prescriptionSpecific.ExternalProviders.Contains(serviceUniqueId);
        }

        /// <summary>
        /// The contract must not be null. A count of 3 gives "3", and a null count gives
        /// NotIndicatedText; invariant culture keeps the digits the same under every locale.
        /// </summary>
        public static string FormattedNumberOfRefills(this PrescriptionSpecificDataContract prescriptionSpecific)
        {
            if (!prescriptionSpecific.NumberOfRefills.HasValue)
            {
                return NotIndicatedText;
            }
            return prescriptionSpecific.NumberOfRefills.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
