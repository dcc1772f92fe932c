/*
 * Maps the Dis-prefixed prescription details between the flat RxDisSummary and the nested
 * PrescriptionServiceDataContract, in both directions. Each Copy override forwards to the static
 * CopyTo overload that matches its argument types, so the same mapping can be reached through the
 * converter or without an instance. On the contract side these values are spread over the
 * PrescriptionSpecific, PrescriptionServiceSpecific and Common parts and an optional
 * PrescriptionExtension, while the summary holds them all as flat properties. The two CopyTo
 * bodies mirror each other field by field, but they treat a missing extension differently, as
 * noted on each.
 */
using System;
using System.Globalization;
using System.Linq;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Converter
{
    /// <summary>
    /// Both directions write onto a destination the caller supplies and return nothing, so the
    /// target object must exist before any copy.
    /// </summary>
    public class RxDisDetailsConverter : PharmacyConverterBase<RxDisSummary, PrescriptionServiceDataContract>
    {
        /// <summary>
        /// The base-class overrides only forward, and the mapping itself lives in the static CopyTo
        /// pair below.
        /// </summary>
        public override void Copy(CultureInfo culture, RxDisSummary source,
            PrescriptionServiceDataContract destination)
        {
            CopyTo(culture, source, destination);
        }

        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source,
            RxDisSummary destination)
        {
            CopyTo(culture, source, destination);
        }

        /// <summary>
        /// Fills the flat summary from the contract. The contract's PrescriptionSpecific,
        /// PrescriptionServiceSpecific and Common parts are dereferenced without checks, so each
        /// must be non-null or a NullReferenceException is thrown. Only PrescriptionExtension and
        /// DisDosages are allowed to be null here.
        /// </summary>
        public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source,
            RxDisSummary destination)
        {
            /// PrescriptionSpecific ///
            destination.DisDerivedFrom = source.PrescriptionSpecific.DisDerivedFrom;
            destination.DisExcluded = source.PrescriptionSpecific.DisExcluded;
            // Composite members such as the note, the prescriber establishment, the indications
            // and the treatment text go through Clone, while the remaining values are assigned as
            // they stand.
            destination.DisNote = Clone(source.PrescriptionSpecific.DisNote);
            destination.DisOriginalImportData = source.PrescriptionSpecific.DisOriginalImportData;
            destination.DisPrescriberEstablishmentUniqueId = source.PrescriptionSpecific.DisPrescriberEstablishmentUniqueId;
            destination.DisPrescriberEstablishment = Clone(source.PrescriptionSpecific.DisPrescriberEstablishment);
            destination.DisRegistrySource = source.PrescriptionSpecific.DisRegistrySource;
            destination.ImportDisNumber = source.PrescriptionSpecific.ImportDisNumber;
            destination.PrescriptionIndications = Clone(source.PrescriptionSpecific.PrescriptionIndications);
            // IsDevice is the one value in this group read from Common rather than
            // PrescriptionSpecific, and the reverse CopyTo writes it back to Common as well.
            destination.IsDevice = source.Common.IsDevice;
            destination.IsDis = source.PrescriptionSpecific.IsDis;
            destination.PreviousRxDisNumber = source.PrescriptionSpecific.PreviousRxDisNumber;
            destination.PreviousRxUniqueId = source.PrescriptionSpecific.PreviousRxUniqueId;
            destination.RxAuthoritativeSource = source.PrescriptionSpecific.RxAuthoritativeSource;
            destination.RxDisNumber = source.PrescriptionSpecific.RxDisNumber;
            destination.RxReleaseDetail = source.PrescriptionSpecific.RxReleaseDetail;
            destination.TreatmentTypeText = Clone(source.PrescriptionSpecific.TreatmentTypeText);
            destination.PrescriptionSource = source.PrescriptionSpecific.PrescriptionSource;

            // A null dosage array gives a null list, not an empty one. Otherwise each dosage is
            // cloned in order into a new List, which the reverse direction turns back into an
            // array.
            destination.DisDosageInstructions = source.PrescriptionSpecific.DisDosages != null
                                                    ? source.PrescriptionSpecific.DisDosages.Select(Clone).ToList()
                                                    : null;

            ///PrescriptionServiceSpecific ///
            destination.PickupDate = source.PrescriptionServiceSpecific.PickupDate;
            destination.TxDisNumber = source.PrescriptionServiceSpecific.TxDisNumber;

            // With no extension on the contract, this whole block is skipped and the summary's
            // extension-derived properties keep whatever values they already had. They are not
            // reset to null.
            if (source.PrescriptionSpecific.PrescriptionExtension != null)
            {
                // The extension's own UniqueId is kept in PrescriptionExtensionUniqueId so that
                // the reverse CopyTo can put it back on the extension.
                destination.PrescriptionExtensionUniqueId = source.PrescriptionSpecific.PrescriptionExtension.UniqueId;
                destination.DisPrescriberLocationId =
                    source.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationId;
                destination.DisPrescriberLocationType =
                    source.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationType;
                destination.DisPrescriberLocationTypeDescription =
                    source.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationTypeDescription;
                destination.DisPrescriberLocationName =
                    source.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationName;
                destination.DisPrescriberLocationStreetAddress =
                    source.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationStreetAddress;
                destination.DisPrescriberLocationCity =
                    source.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationCity;
                destination.DisPrescriberLocationProvince =
                    source.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationProvince;
                destination.DisPrescriberLocationCountry =
                    source.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationCountry;
                destination.DisPrescriberLocationPostalCode =
                    source.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationPostalCode;
                destination.DisPrescriberLocationPhoneNumber =
                    source.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationPhoneNumber;
                // The exception drug code object is split into two flat strings. When the object
                // is null, both strings end up null, which the reverse direction reads as no code.
                destination.DisExceptionDrugCode =
                    source.PrescriptionSpecific.PrescriptionExtension.DisExceptionDrugCode?.Code;
                destination.DisExceptionDrugCodeDescription =
                    source.PrescriptionSpecific.PrescriptionExtension.DisExceptionDrugCode != null
                        ? source.PrescriptionSpecific.PrescriptionExtension.DisExceptionDrugCode.Description
                        : null;

                // The summary calls this DisContainerTypeUniqueId while the extension calls it
                // DisContainerTypeListItemUniqueId, and both directions pair these two names.
                destination.DisContainerTypeUniqueId =
                    source.PrescriptionSpecific.PrescriptionExtension.DisContainerTypeListItemUniqueId;
                destination.DisContainerTypeDescription =
                    source.PrescriptionSpecific.PrescriptionExtension.DisContainerTypeDescription;
                destination.DisContainerQty = source.PrescriptionSpecific.PrescriptionExtension.DisContainerQty;
                destination.DisContainerQtyUnit =
                    source.PrescriptionSpecific.PrescriptionExtension.DisContainerQtyUnit;
                destination.MedicationDescription =
                    source.PrescriptionSpecific.PrescriptionExtension.MedicationDescription;

                destination.DesignatedEstablishmentUniqueId =
                    source.PrescriptionSpecific.PrescriptionExtension.DesignatedEstablishmentUniqueId;

                destination.DisDesignatedEstablishment =
                    Clone(source.PrescriptionSpecific.PrescriptionExtension.DisDesignatedEstablishment);
                destination.DesignatedEstablishmentNonSubstitutable =
                    source.PrescriptionSpecific.PrescriptionExtension.DesignatedEstablishmentNonSubstitutable;
                destination.DisFirstFillSequence =
                    source.PrescriptionSpecific.PrescriptionExtension.DisFirstFillSequence;
            }
        }

        /// <summary>
        /// Fills the contract from the flat summary by writing into the contract's existing parts.
        /// PrescriptionSpecific, PrescriptionServiceSpecific and Common must already exist on the
        /// destination because none of them is created here. Only the PrescriptionExtension may be
        /// created by this method.
        /// </summary>
        public static void CopyTo(CultureInfo culture, RxDisSummary source,
            PrescriptionServiceDataContract destination)
        {
            /// PrescriptionSpecific ///
            destination.PrescriptionSpecific.DisDerivedFrom = source.DisDerivedFrom;
            destination.PrescriptionSpecific.DisExcluded = source.DisExcluded;
            destination.PrescriptionSpecific.DisNote = Clone(source.DisNote);
            destination.PrescriptionSpecific.DisOriginalImportData = source.DisOriginalImportData;
            destination.PrescriptionSpecific.DisPrescriberEstablishmentUniqueId = source.DisPrescriberEstablishmentUniqueId;
            destination.PrescriptionSpecific.DisPrescriberEstablishment = Clone(source.DisPrescriberEstablishment);
            destination.PrescriptionSpecific.DisRegistrySource = source.DisRegistrySource;
            destination.PrescriptionSpecific.ImportDisNumber = source.ImportDisNumber;
            destination.PrescriptionSpecific.PrescriptionIndications = Clone(source.PrescriptionIndications);
            destination.Common.IsDevice = source.IsDevice;
            destination.PrescriptionSpecific.IsDis = source.IsDis;
            destination.PrescriptionSpecific.PreviousRxDisNumber = source.PreviousRxDisNumber;
            destination.PrescriptionSpecific.PreviousRxUniqueId = source.PreviousRxUniqueId;
            destination.PrescriptionSpecific.RxAuthoritativeSource = source.RxAuthoritativeSource;
            destination.PrescriptionSpecific.RxDisNumber = source.RxDisNumber;
            destination.PrescriptionSpecific.RxReleaseDetail = source.RxReleaseDetail;
            destination.PrescriptionSpecific.TreatmentTypeText = Clone(source.TreatmentTypeText);
            destination.PrescriptionSpecific.PrescriptionSource = source.PrescriptionSource;
            
            // A null instruction list gives a null array. Otherwise each instruction is cloned in
            // order into a new array, so the contract does not hold the summary's list object.
            destination.PrescriptionSpecific.DisDosages = source.DisDosageInstructions != null
                                                              ? source.DisDosageInstructions.Select(Clone).ToArray()
                                                              : null;

            ///PrescriptionServiceSpecific ///
            destination.PrescriptionServiceSpecific.PickupDate = source.PickupDate;
            destination.PrescriptionServiceSpecific.TxDisNumber = source.TxDisNumber;

            // The extension is written when the destination already has one or when the summary
            // reports extension data through IsPrescriptionExtensionPresent. An existing extension
            // is therefore overwritten from the summary even if the summary reports none, while a
            // contract without one only gets a new extension when there is data for it.
            if (destination.PrescriptionSpecific.PrescriptionExtension != null ||
                source.IsPrescriptionExtensionPresent())
            {
                // An existing extension object is reused rather than replaced, so any of its
                // members not assigned below keep their current values.
                if (destination.PrescriptionSpecific.PrescriptionExtension == null)
                {
                    destination.PrescriptionSpecific.PrescriptionExtension =
                        new PrescriptionExtensionDataContract();
                }

                // UniqueId is taken from the summary even for an extension that was just created
                // above, so a new extension carries whatever id the summary holds.
                destination.PrescriptionSpecific.PrescriptionExtension.UniqueId =
                    source.PrescriptionExtensionUniqueId;
                destination.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationId =
                    source.DisPrescriberLocationId;
                destination.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationType =
                    source.DisPrescriberLocationType;
                destination.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationTypeDescription =
                    source.DisPrescriberLocationTypeDescription;
                destination.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationName =
                    source.DisPrescriberLocationName;
                destination.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationStreetAddress =
                    source.DisPrescriberLocationStreetAddress;
                destination.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationCity =
                    source.DisPrescriberLocationCity;
                destination.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationProvince =
                    source.DisPrescriberLocationProvince;
                destination.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationCountry =
                    source.DisPrescriberLocationCountry;
                destination.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationPostalCode =
                    source.DisPrescriberLocationPostalCode;
                destination.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationPhoneNumber =
                    source.DisPrescriberLocationPhoneNumber;
                // A code object is built only for a non-empty code. A null or empty code clears
                // the existing code object, as the other direction reads a missing object as no
                // code.
                if (!String.IsNullOrEmpty(source.DisExceptionDrugCode))
                {
                    // The description is kept only together with a code. A summary holding a
                    // description but a null or empty code produces no code object, so that
                    // description does not reach the contract.
                    destination.PrescriptionSpecific.PrescriptionExtension.DisExceptionDrugCode =
                    new DisSpecialProgramDataContract()
                    {
                        Code = source.DisExceptionDrugCode,
                        Description = source.DisExceptionDrugCodeDescription
                    };
                }
                else
                {
                    destination.PrescriptionSpecific.PrescriptionExtension.DisExceptionDrugCode = null;
                }
                destination.PrescriptionSpecific.PrescriptionExtension.DisContainerTypeListItemUniqueId =
                    source.DisContainerTypeUniqueId;
                destination.PrescriptionSpecific.PrescriptionExtension.DisContainerTypeDescription =
                    source.DisContainerTypeDescription;
                destination.PrescriptionSpecific.PrescriptionExtension.DisContainerQty =
                    source.DisContainerQty;
                destination.PrescriptionSpecific.PrescriptionExtension.DisContainerQtyUnit =
                    source.DisContainerQtyUnit;
                destination.PrescriptionSpecific.PrescriptionExtension.MedicationDescription =
                    source.MedicationDescription;
                destination.PrescriptionSpecific.PrescriptionExtension.DesignatedEstablishmentUniqueId =
                    source.DesignatedEstablishmentUniqueId;
                destination.PrescriptionSpecific.PrescriptionExtension.DisDesignatedEstablishment =
                    Clone(source.DisDesignatedEstablishment);
                destination.PrescriptionSpecific.PrescriptionExtension.DesignatedEstablishmentNonSubstitutable =
                    source.DesignatedEstablishmentNonSubstitutable;
                destination.PrescriptionSpecific.PrescriptionExtension.DisFirstFillSequence =
                    source.DisFirstFillSequence;
            }
        }
    }
}
