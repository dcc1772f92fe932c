/*
 * Computes the text values a print template reads for one prescription service, one per property
 * marked with a PrintingMetaData item. The values come from PrescriptionServiceDataContract and
 * the card, third-party and DUR collections held on this partial class. Visibility properties
 * return the shared Visible or Collapsed strings, and paired properties test the same condition so
 * a value and its visibility agree. Money amounts are formatted with "F". The only settable state
 * is the two reason strings, and PrescriptionLineBreakStoppedReason reads
 * PrescriptionStoppedReason, so that must be assigned before the template reads the line break.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing.Enum;

namespace Pharmacy.DataContract.Printing.Data
{
    public partial class PrintablePrescriptionServiceDataContract : PrintableReceiptDataContract, ICloneable
    {
        #region ---REPEATING META DATA OF THE SERVICE---

        /*Prescription specific*/
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionInsurers)]
        public string PrescriptionInsurers
        {
            // Builds a comma-separated insurer list in two passes over the special considerations.
            // Example: consideration 1 has card A, whose third party is X, and consideration 2
            // names third party Y with no card, giving "X, Y". If a consideration names X
            // directly, X is still listed once.
            get
            {
                var returnValue = string.Empty;

                if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.SpecialConsiderations != null)
                {
                    var alreadyAdded = new List<Guid>();
                    // Each distinct card id is looked up in PrescriptionCardDataContracts. Ids
                    // with no matching card, or cards with no third party or no third-party name,
                    // add nothing.
                    foreach (var cardUniqueId in PrescriptionServiceDataContract.PrescriptionServiceSpecific.SpecialConsiderations
                        .Select(sc=>sc.CardUniqueId).Distinct().ToList())
                    {
                        var patientCard = PrescriptionCardDataContracts.FirstOrDefault(c => c.UniqueId == cardUniqueId);
                        if (patientCard != null && patientCard.ThirdParty != null && patientCard.ThirdParty.Name != null)
                        {
                            var thirdPartyCardName = patientCard.ThirdParty.Name.Current;
                            // For a customized paper claim, the card's own name is appended in
                            // parentheses, e.g. "X (Card A)". It is skipped when the card has no
                            // name.
                            if (patientCard.IsCustomizedPaperClaim)
                            {
                                var custCardName = (patientCard.Name != null) ? $" ({patientCard.Name.Current})" : string.Empty;
                                if (!string.IsNullOrEmpty(custCardName))
                                    thirdPartyCardName += custCardName;
                            }
                            if (!string.IsNullOrEmpty(returnValue))
                                returnValue += ", ";
                            returnValue += thirdPartyCardName;
                            // The first pass does not check alreadyAdded itself, so two different
                            // cards sharing one third party each add its name. The id is recorded
                            // here so that the second pass skips it.
                            alreadyAdded.Add(patientCard.ThirdParty.UniqueId);
                        }
                    }

                    // The second pass covers third parties named on considerations whose card did
                    // not already contribute them. An id with no match in
                    // PrescriptionThirdPartyDataContracts is ignored.
                    foreach (var tpUniqueId in PrescriptionServiceDataContract.PrescriptionServiceSpecific.SpecialConsiderations
                        .Select(sc => sc.ThirdPartyUniqueId).Distinct().ToList())
                    {
                        if (!alreadyAdded.Contains(tpUniqueId))
                        {
                            var tp = PrescriptionThirdPartyDataContracts.FirstOrDefault(ptp => ptp.UniqueId == tpUniqueId);
                            if (tp != null)
                            {
                                if (!string.IsNullOrEmpty(returnValue))
                                    returnValue += ", ";
                                returnValue += tp.Name;
                                alreadyAdded.Add(tpUniqueId);
                            }
                        }

                    }
                }

                return returnValue;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceCodes)]
        public string PrescriptionServiceCodes
        {
            // Lists every ServiceCode consideration as "code (third-party name)", joined by ", ",
            // e.g. "A1 (X), B2 (Y)". Considerations with no SpecialConsideration or no matching
            // third party are dropped, and repeated codes are not merged.
            get
            {
                string returnValue = string.Empty;

                if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.SpecialConsiderations != null)
                {
                    var serviceCodes = PrescriptionServiceDataContract.PrescriptionServiceSpecific.SpecialConsiderations.Where(sc => sc.SpecialConsideration != null && sc.SpecialConsideration.Type == SpecialConsiderationType.ServiceCode);
                    if (serviceCodes != null)
                    {
                        foreach (var oneConsideration in serviceCodes)
                        {
                            var tp = PrescriptionThirdPartyDataContracts.FirstOrDefault(ptp => ptp.UniqueId == oneConsideration.ThirdPartyUniqueId);
                            if (tp != null)
                            {
                                if (!string.IsNullOrEmpty(returnValue))
                                    returnValue += ", ";

                                returnValue += oneConsideration.SpecialConsiderationCode + " (" + tp.Name + ")";
                            }
                        }
                    }
                }

                return returnValue;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceType)]
        public string PrescriptionServiceType
        {
            // Same construction as PrescriptionServiceCodes, but filtered to ServiceType
            // considerations, so each matching entry prints as "code (third-party name)".
            get
            {
                string returnValue = string.Empty;

                if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.SpecialConsiderations != null)
                {
                    var serviceCodes = PrescriptionServiceDataContract.PrescriptionServiceSpecific.SpecialConsiderations.Where(sc => sc.SpecialConsideration != null && sc.SpecialConsideration.Type == SpecialConsiderationType.ServiceType);
                    if (serviceCodes != null)
                    {
                        foreach (var oneConsideration in serviceCodes)
                        {
                            var tp = PrescriptionThirdPartyDataContracts.FirstOrDefault(ptp => ptp.UniqueId == oneConsideration.ThirdPartyUniqueId);
                            if (tp != null)
                            {
                                if (!string.IsNullOrEmpty(returnValue))
                                    returnValue += ", ";

                                returnValue += oneConsideration.SpecialConsiderationCode + " (" + tp.Name + ")";
                            }
                        }
                    }
                }

                return returnValue;
            }
        }

        /// <summary>
        /// For a compound, returns the localized name of the status on PrescriptionSpecific, not
        /// PrescriptionServiceSpecific, in this receipt's CultureInfo. Otherwise it returns an
        /// empty string.
        /// </summary>
        public string CompoundCategory()
        {
            if (PrescriptionServiceDataContractExtensions.IsCompound(PrescriptionServiceDataContract))
            {
                return EnumHelper<RecordStatus>.GetLocalizedText(PrescriptionServiceDataContract.PrescriptionSpecific.Status, CultureInfo);
            }

            return string.Empty;
        }

        #region NEW Method for determining PRINT RETURN PRESCRIPTION STATUS

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionStatusVisibility)]
        public string PrescriptionStatusVisibility
        {
            get
            {
                // Shown only when the service status is not Active.
                // PrescriptionStatusActiveVisibility below uses the inverse test, so exactly one
                // of the two sections is visible.
                if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.Status == RecordStatus.Active) return Collapsed;
                else return Visible;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionStatusActiveVisibility)]
        public string PrescriptionStatusActiveVisibility
        {
            get
            {
                if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.Status != RecordStatus.Active) return Collapsed;
                else return Visible;
            }
        }
               
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionStatusReason)]
        public string PrescriptionStatusReason { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionStoppedReason)]
        public string PrescriptionStoppedReason { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLineBreakStoppedReason)]
        public string PrescriptionLineBreakStoppedReason
        {
            get
            {
                var returnValue = string.Empty;
                // Emits the literal marker "$LineBreak$" only when a stopped reason with visible
                // text is present. Whitespace-only or null reasons yield an empty string.
                if (!string.IsNullOrWhiteSpace(PrescriptionStoppedReason))
                {
                    returnValue = "$LineBreak$";
                }
                return returnValue;
            }
        }

        #endregion

        #region NEW Method for determining DISPENSER DEVICE PRESCRIPTION INDICATOR

        public bool IsDispenserDeviceIndicatorVisible
        {
            get
            {
                // Returns false as soon as the patient is flagged not to send to the dispenser.
                // Otherwise it scans the dispensing options returned for this service, with a null
                // second argument, for the DoNotSendToDispenser item code. Because of
                // short-circuit evaluation, that lookup runs only when the patient flag is false.
                // If neither blocks, the result is ProductHasInventoryDispenser.
                if (PatientIsNotSendToDispenser || PrescriptionServiceDataContractExtensions.GetPharmacyDispensingOptionsForPrescriptionIncludingPatientInheritance(PrescriptionServiceDataContract, null).Any(d => d.ItemCode.UniqueId == ConstantUniqueIds.DoNotSendToDispenser)) return false;
                return ProductHasInventoryDispenser;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.DispenserDeviceIndicatorVisibility)]
        public string DispenserDeviceIndicatorVisibility
        {
            get
            {
                // Both this and DispenserDeviceIndicator depend on
                // IsDispenserDeviceIndicatorVisible, so the indicator text is empty exactly when
                // its section is collapsed.
                if (!IsDispenserDeviceIndicatorVisible) return Collapsed;
                return Visible;
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.DispenserDeviceIndicator)]
        public string DispenserDeviceIndicator
        {
            get
            {
                if (!IsDispenserDeviceIndicatorVisible) return string.Empty;
                return this.GetLocalizedValue(PrintingTemplateTag.DispenserDeviceIndicatorText);
            }
        }

        #endregion

        #region New Method for determining PRINT PRODUCT COSTS

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionRgamPrice)]
        public string PrescriptionRgamPrice
        {
            get
            {
                // RgamPrice is nullable. A null value does not equal 0.0M, so it reaches the else
                // branch and prints "0.00", while an exact zero prints nothing. Math.Round on a
                // decimal uses midpoint-to-even, so 12.345 becomes "12.34".
                if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.RgamPrice == 0.0M)
                {
                    return string.Empty;
                }
                else
                {
                    return Math.Round(PrescriptionServiceDataContract.PrescriptionServiceSpecific.RgamPrice.GetValueOrDefault(),2).ToString("F");
                }
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionDrugCost)]
        public string PrescriptionDrugCost
        {
            get
            {
                // The drug cost is RxCost minus the wholesaler margin rounded to two places, minus
                // the fee markup. Example: 20.00, a margin of 1.235 rounded to 1.24, and a markup
                // of 2.00 give "16.76".
                return (PrescriptionServiceDataContract.PrescriptionServiceSpecific.RxCost - 
                    Math.Round(PrescriptionServiceDataContract.PrescriptionServiceSpecific.WholesalerMargin, 2)
                    - PrescriptionServiceDataContract.PrescriptionServiceSpecific.FeeMarkup).ToString("F");
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionWholesalerMargin)]
        public string PrescriptionWholesalerMargin
        {
            get
            {
                // Formatted directly, without the Math.Round applied when it is subtracted in
                // PrescriptionDrugCost.
                return PrescriptionServiceDataContract.PrescriptionServiceSpecific.WholesalerMargin.ToString("F");
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionRxCostWithoutFeeMarkup)]
        public string PrescriptionRxCostWithoutFeeMarkup
        {
            get
            {
                // No rounding step here; only the fee markup is removed from RxCost.
                return (PrescriptionServiceDataContract.PrescriptionServiceSpecific.RxCost - PrescriptionServiceDataContract.PrescriptionServiceSpecific.FeeMarkup).ToString("F");
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionAllFees)]
        public string PrescriptionAllFees
        {
            get
            {
                // Adds six fees, treating a null compounding charge or compliance pack fee as
                // zero. The sum is rounded once to two places. FeeMarkup is counted here while
                // PrescriptionDrugCost and PrescriptionRxCostWithoutFeeMarkup subtract it.
                return Math.Round((PrescriptionServiceDataContract.PrescriptionServiceSpecific.PharmacistFee +
                    PrescriptionServiceDataContract.PrescriptionServiceSpecific.CompoundingCharge.GetValueOrDefault() +
                    PrescriptionServiceDataContract.PrescriptionServiceSpecific.CompliancePackFee.GetValueOrDefault() +
                    PrescriptionServiceDataContract.PrescriptionServiceSpecific.AdditionalFee +
                    PrescriptionServiceDataContract.PrescriptionServiceSpecific.SpecialServiceFee +
                    PrescriptionServiceDataContract.PrescriptionServiceSpecific.FeeMarkup), 2).ToString("F");
            }
        }


        #endregion

        #region New Method for PRESCRIBING ORDER

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionDisplayIndex)]
        public string PrescriptionDisplayIndex
        {
            get
            {
                // A missing DisplayIndex yields an empty string, matching the Collapsed result of
                // PrescriptionDisplayIndexVisibility.
                if (!DisplayIndex.HasValue) return string.Empty;
                return DisplayIndex.Value.ToString();
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionDisplayIndexVisibility)]
        public string PrescriptionDisplayIndexVisibility
        {
            get
            {
                if (!DisplayIndex.HasValue) return Collapsed;
                return Visible;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionBackgroundColor)]
        public string PrescriptionBackgroundColor
        {
            get
            {
                // Shades even-indexed rows only when alternation is on. With
                // AlternateRowBackground true, index 2 gives "#EEE" and index 3 gives
                // "Transparent". A row with no index is transparent.
                if (AlternateRowBackground && DisplayIndex.HasValue && DisplayIndex.Value % 2 == 0) return "#EEE";
                return "Transparent";
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionMedicationFormAbbreviation)]
        public string PrescriptionMedicationFormAbbreviation
        {
            get
            {
                // Exposes ProductFormAbbreviation unchanged under this metadata item.
                return ProductFormAbbreviation;
            }
        }

        #endregion

        #region New Method for REPORTS INTERACTIONS

        [PrintingMetaData(PrintingMetaDataItem.DURAllergyDrugInteractions)]
        public string DURAllergyDrugInteractions
        {
            get
            {
                // With no DUR results at all, only this property reports that DUR was not
                // performed. The drug-drug and drug-condition properties return an empty string in
                // that case, so the message appears once.
                if (PrescriptionServiceDurResults == null || !PrescriptionServiceDurResults.Any()) return this.GetLocalizedValue(PrintingTemplateTag.DURNotPerformedText);
                // Results exist but none are allergy-drug, so the localized "no interactions" text
                // is returned instead of a count.
                if (PrescriptionServiceDurResults.All(d => d.Type != DurResultType.AllergyDrug)) return this.GetLocalizedValue(PrintingTemplateTag.NoDURAllergyDrugInteractionsText);

                // Sorting by Level before Distinct makes the level list ascending. Example: levels
                // 3, 1, 3 pass 3 as the count and "1,3" as the levels to the localized format
                // string.
                var alertAllegies = PrescriptionServiceDurResults.Where(d => d.Type == DurResultType.AllergyDrug).OrderBy(d => d.Level).ToList();
                return string.Format(this.GetLocalizedValue(PrintingTemplateTag.DURAllergyDrugInteractionsText), alertAllegies.Count, string.Join(",", alertAllegies.Select(d => d.Level).Distinct().ToList()));
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.DURDrugDrugInteractions)]
        public string DURDrugDrugInteractions
        {
            get
            {
                // Unlike the allergy property, an absent or empty result list returns an empty
                // string here.
                if (PrescriptionServiceDurResults == null || !PrescriptionServiceDurResults.Any()) return string.Empty;
                if (PrescriptionServiceDurResults.All(d => d.Type != DurResultType.DrugDrug)) return this.GetLocalizedValue(PrintingTemplateTag.NoDURDrugDrugInteractionsText);

                // Counts every drug-drug result but lists each level once, in ascending order,
                // joined by ",".
                var alertDrugDrug = PrescriptionServiceDurResults.Where(d => d.Type == DurResultType.DrugDrug).OrderBy(d => d.Level).ToList();
                return string.Format(this.GetLocalizedValue(PrintingTemplateTag.DURDrugDrugInteractionsText), alertDrugDrug.Count, string.Join(",", alertDrugDrug.Select(d => d.Level).Distinct().ToList()));
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.DURDrugMedicalConditionInteractions)]
        public string DURDrugMedicalConditionInteractions
        {
            get
            {
                // An absent or empty result list returns an empty string. Results with none of
                // this type return the localized "none" text.
                if (PrescriptionServiceDurResults == null || !PrescriptionServiceDurResults.Any()) return string.Empty;
                if (PrescriptionServiceDurResults.All(d => d.Type != DurResultType.DrugMedicalCondition)) return this.GetLocalizedValue(PrintingTemplateTag.NoDURDrugMedicalConditionInteractionsText);

                // Same count-and-levels construction as the other DUR properties, restricted to
                // drug–medical-condition results.
                var alertDrugMedicalCondition = PrescriptionServiceDurResults.Where(d => d.Type == DurResultType.DrugMedicalCondition).OrderBy(d => d.Level).ToList();
                return string.Format(this.GetLocalizedValue(PrintingTemplateTag.DURDrugMedicalConditionInteractionsText), alertDrugMedicalCondition.Count, string.Join(",", alertDrugMedicalCondition.Select(d => d.Level).Distinct().ToList()));
            }
        }

        #endregion

        #region New Method for PRODUCT PICTURE

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionDisplayProductPictureVisibility)]
        public string PrescriptionDisplayProductPictureVisibility
        {
            get
            {
                // Shown whenever ProductPicture is non-empty. PrescriptionProductPicture returns
                // the same value, so the image and its visibility stay consistent.
                if (!string.IsNullOrEmpty(ProductPicture)) return Visible;
                return Collapsed;
            }
        }

        // for XAML Binding in the List table
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionProductPicture)]
        public string PrescriptionProductPicture
        {
            get
            {
                // Returns ProductPicture as is; an empty value pairs with a Collapsed
                // PrescriptionDisplayProductPictureVisibility.
                return ProductPicture;
            }
        }

        #endregion

        #region Method for Preparation Ingredients

        [PrintingMetaData(PrintingMetaDataItem.PreparationIngredientsVisibility)]
        public string PreparationIngredientsVisibility
        {
            get
            {
                // Requires both that the service is a compound, read from Common.IsCompound, and
                // that PrintPreparationIngredients is set. If either is false, the section
                // collapses.
                if (!PrescriptionServiceDataContract.Common.IsCompound || !PrintPreparationIngredients) return Collapsed;
                return Visible;
            }
        }

        #endregion


        /// <summary>
        /// Special Dispensing Schedule
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionIsFirstOfHourVisibility)]
        public string PrescriptionIsFirstOfHourVisibility
        {
            get
            {
                // Visible only for the service flagged IsFirstOfHour.
                if (!IsFirstOfHour) return Collapsed;
                return Visible;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionIsLastOfHourVisibility)]
        public string PrescriptionIsLastOfHourVisibility
        {
            get
            {
                // Visible only for the service flagged IsLastOfHour, independent of the
                // first-of-hour flag, so one service can show both.
                if (!IsLastOfHour) return Collapsed;
                return Visible;
            }
        }


        #endregion

    }
}
