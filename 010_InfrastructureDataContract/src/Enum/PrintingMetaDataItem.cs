namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Defines the different metadata that can be used in a PharmaSimpleDataGrid cell or in a report output when using possol printing.
    /// Notice: You have to make sure your value is mapped in the following mappers:
    ///     - Module.CommonPrintEngine.Enums.PrintingMetaDataItemMapper
    /// Notice: Enum values should match ReportMetaData table Name.
    /// </summary>
    public enum PrintingMetaDataItem
    {
        /// <summary>
        /// Members have no explicit values, so each takes its position in declaration order: PageNo
        /// is 0, TotalPage is 1, and so on. Inserting, removing or reordering a member shifts the
        /// number of every member after it. Any stored or exchanged integer form of this enum would
        /// then point at a different item, so add new members at the end unless only the name is
        /// ever used.
        /// </summary>
        PageNo,
        TotalPage,
        MinServiceDate,
        MaxServiceDate,
        TimeOfDay,
        CurrentDate,
        LocalizedTimeStamp,
        RowIndex,
        RowSpan,
        ColumnIndex,
        /// <summary>
        /// Visibility members in this list are separate items from their value items. A report
        /// binds each one independently, so adding a value item does not give it a visibility
        /// switch; a matching ...Visibility member has to be added explicitly.
        /// </summary>
        PrintOnlyOnFirstPage,
        Comment,
        TopHeaderVisibility,
        MiddleHeaderVisibility,
        BottomLeftHeaderToTopVisibility,
        BottomLeftHeaderToBottomVisibility,
        BottomRightHeaderToTopVisibility,
        BottomRightHeaderToBottomVisibility,
        FooterCustomInformationsVisibility,
        IsDebugVisibility,
        /// <summary>
        /// The compliance-pack calendar items below come in an unnumbered form followed by numbered
        /// forms 1 to 4. They are distinct enum values, so a report that needs a fifth slot needs
        /// new members rather than a reused one.
        /// </summary>
        DispillCalendarDay,
        PillboxStartDate,
        PillboxEndOn,
        DistriMedicRxPeriodDay,
        CompliancePackNumber,
        CompliancePackCalendarDayColumn,
        CompliancePackCalendarCanadianDayColumn,
        CompliancePackCalendarAccessibilityDayColumn,
        CompliancePackCalendarDayColumnVisibility,
        /// <summary>
        /// Numbered slots 1 to 4 here line up with the same suffixes on the Short, ShortDayName,
        /// PeriodeOfAdmin, BarCode and visibility members that follow. Keep the count at four
        /// across these groups when extending one of them.
        /// </summary>
        CompliancePackCalendarDayColumn1,
        CompliancePackCalendarDayColumn2,
        CompliancePackCalendarDayColumn3,
        CompliancePackCalendarDayColumn4,
        CompliancePackCalendarShortDayColumn,
        CompliancePackCalendarShortDayColumn1,
        CompliancePackCalendarShortDayColumn2,
        CompliancePackCalendarShortDayColumn3,
        CompliancePackCalendarShortDayColumn4,
        CompliancePackCalendarShortDayNameColumn,
        CompliancePackCalendarShortDayNameColumn1,
        CompliancePackCalendarShortDayNameColumn2,
        CompliancePackCalendarShortDayNameColumn3,
        CompliancePackCalendarShortDayNameColumn4,
        CompliancePackCalendarLongDayNameColumn,
        /// <summary>
        /// These names are spelled as they stand. The enum name must equal the ReportMetaData Name,
        /// so correcting the spelling here alone would break the match.
        /// </summary>
        CompliancePackColomnVisibility,
        CompliancePackColomn1Visibility,
        CompliancePackColomn2Visibility,
        CompliancePackColomn3Visibility,
        CompliancePackColomn4Visibility,
        /// <summary>
        /// The UnUsed column visibility items have the same 1 to 4 numbering as the used column
        /// items above. Each one is a separate value.
        /// </summary>
        CompliancePackUnUsedColomnVisibility,
        CompliancePackUnUsedColomn1Visibility,
        CompliancePackUnUsedColomn2Visibility,
        CompliancePackUnUsedColomn3Visibility,
        CompliancePackUnUsedColomn4Visibility,
        IsPictogramEnabled,
        /// <summary>
        /// A Negated item is its own member alongside the plain one. Templates that need the
        /// inverse flag bind to it directly, so both have to be kept whenever either is kept.
        /// </summary>
        IsPictogramEnabledNegated,
        Pictogram,
        /// <summary>
        /// The spelling Adminstration is part of the metadata name and must stay as written to
        /// match the table.
        /// </summary>
        IsHourOfAdminstrationEnabled,
        IsHourOfAdminstrationEnabledNegated,
        IsCustomizedAdminstration,
        /// <summary>
        /// HourOfAdminstration with no suffix and the numbered 1 to 4 forms are five distinct
        /// values.
        /// </summary>
        HourOfAdminstration,
        HourOfAdminstration1,
        HourOfAdminstration2,
        HourOfAdminstration3,
        HourOfAdminstration4,
        CompliancePackPeriodeOfAdminColumn,
        CompliancePackPeriodeOfAdminColumn1,
        CompliancePackPeriodeOfAdminColumn2,
        CompliancePackPeriodeOfAdminColumn3,
        CompliancePackPeriodeOfAdminColumn4,
        /// <summary>
        /// The ...TemplateName items carry the name of a template rather than printed data, and
        /// they are bound like any other item.
        /// </summary>
        ProductContentSectionTemplateName,
        ProductHeaderSectionTemplateName,
        HeaderZoneTemplateName,
        CompliancePackDecodeSigEnabled,
        CompliancePackProductPosology,
        PillboxStartDay,
        /// <summary>
        /// Barcode values and their visibilities come in parallel sets: an unnumbered item plus 1
        /// to 4, matching the compliance-pack column numbering above.
        /// </summary>
        CompliancePackBarCode,
        CompliancePackBarCode1,
        CompliancePackBarCode2,
        CompliancePackBarCode3,
        CompliancePackBarCode4,
        CompliancePackBarCodeVisibility,
        CompliancePackBarCode1Visibility,
        CompliancePackBarCode2Visibility,
        CompliancePackBarCode3Visibility,
        CompliancePackBarCode4Visibility,
        ElectronicMarProviderName,
        /// <summary>
        /// These three numbered flags have no unnumbered member here, unlike the barcode group
        /// above.
        /// </summary>
        PrescriptionLabelElectronicEmarBarcodeEnabled1,
        PrescriptionLabelElectronicEmarBarcodeEnabled2,
        PrescriptionLabelElectronicEmarBarcodeEnabled3,
        PrescriptionLabelEyeConBarcodeEnabled,
        PrescriptionLabelEyeConBarcode,
        CompliancePackHighContrastForeground,
        CompliancePackHighContrastBackground,
        CompliancePackPrintEndDateVisibility,
        CompliancePackPrintCompliancePackNumberVisibility,
        PrescriptionLabelKirbyLesterBarcodeEnabled,
        PrescriptionLabelKirbyLesterBarcode,
        PrescriptionLabelKm3aBarcodeEnabled,
        PrescriptionLabelKm3aBarcode,
        /// <summary>
        /// Receipt items start here. Titles, amounts and visibilities for a receipt line are
        /// separate members, so a new receipt line usually needs all three.
        /// </summary>
        ReceiptRxContentSection,
        ReceiptNumber,
        ReceiptCustomMessage,
        ReceiptCustomMessageVisibility,
        ReceiptDynamicZoneHeight,
        ReceiptRgamPriceDetailsVisibility,
        ReceiptRgamEnabledVisibility,
        ReceiptDetailVisibility,
        ReceiptSummaryVisibility,
        ReceiptDeliveryVisibility,
        CombinedDeliveryReceiptVisibility,
        ReceiptTitle,
        TaxReceiptTitle,
        TaxReceiptTotalTax,
        LaserReceiptBodyHeight,
        LaserReceiptBodyDynamicZoneHeight,
        /// <summary>
        /// PharmacyName sits between receipt and prescription items. Its position fixes its
        /// implicit number, so moving it for grouping changes the value of every member between the
        /// old and new place.
        /// </summary>
        LaserReceiptDisclaimerHeight,
        /// <summary>
        /// Represent the pharmacy name, it is not the establishment name, compared to the establishment name it is read-only
        /// </summary>
        PharmacyName,
        /// <summary>
        /// From here to PrescriptionRemainingUntilDate the members mostly carry the Prescription
        /// prefix. The prefix is only part of the name, and the Name in the table must carry it
        /// too.
        /// </summary>
        PrescriptionServiceQrCode,
        PrescriptionWrittenDate,
        PrescriptionOriginalCreationDate,
        PrescriptionQtyPrescribed,
        PrescriptionNumberOfRefills,
        PrescriptionQtyMaxIssuedByService,
        PrescriptionRefillRemaining,
        /// <summary>
        /// RefillRemaining and its A to E forms are six distinct items, and only B has a visibility
        /// member. The letters are part of the names and are used as they stand.
        /// </summary>
        PrescriptionRefillRemainingA,
        PrescriptionRefillRemainingB,
        PrescriptionRefillRemainingBVisibility,
        PrescriptionRefillRemainingC,
        PrescriptionRefillRemainingD,
        PrescriptionRefillRemainingE,
        PrescriptionEndDate,
        PrescriptionQtyRemaining,
        /// <summary>
        /// QtyRemaining and QtyRemainingB are separate items, like the lettered refill items above.
        /// </summary>
        PrescriptionQtyRemainingB,
        PrescriptionQtyRemainingAfterTransfer,
        PrescriptionStopDate,
        PrescriptionStoppedReason,
        /// <summary>
        /// Same as PrescriptionStoppedReason except that is it separated with line break when using Epson printer.
        /// </summary>
        PrescriptionLineBreakStoppedReason,
        PrescriptionRxExpiryDate,
        /// <summary>
        /// This item is distinct from PrescriptionRefillUntilExpiryDate further down, even though
        /// the names overlap.
        /// </summary>
        PrescriptionTextRefillUntilOrRxExpiryDateValue,
        /// <summary>
        /// It contains all attributes of Prescription (RxNAR, RxCTR, RxPRN, RxOTC, RxGenericOnly).
        /// Attributes must no contains spaces.
        /// </summary>
        PrescriptionAttribute,
        /// <summary>
        /// PrescriptionAttribute, its abbreviation and its info text are three separate values,
        /// each needing its own table row.
        /// </summary>
        PrescriptionAttributeAbbreviation,
        PrescriptionAttributeInfoText,
        PrescriptionRxLegalStatus,
        PrescriptionRxStatus,
        /// <summary>
        /// PrescriptionRxStatusFormatted and PrescriptionRxFormattedStatus differ only in word
        /// order but are different members with different implicit numbers, so they must not be
        /// merged or swapped.
        /// </summary>
        PrescriptionRxStatusFormatted,
        PrescriptionRxFormattedStatus,
        /// <summary>
        /// The Formatted form and the plain form of the original Rx number are separate items. The
        /// same pairing recurs below for RxNumber and RxDisNumber.
        /// </summary>
        PrescriptionOriginalRxNumber,
        PrescriptionFormattedOriginalRxNumber,
        PrescriptionServiceIndex,
        /// <summary>
        /// ServiceDate, ServiceDate2, ServiceDateTime and ServiceMostRecentDate are four distinct
        /// items.
        /// </summary>
        PrescriptionServiceDate,
        PrescriptionServiceDateVisibility,
        PrescriptionServiceDateTime,
        PrescriptionServiceDate2,
        PrescriptionServiceMostRecentDate,
        PrescriptionServiceMostRecentDateVisibility,
        PrescriptionExpirationDate,
        PrescriptionExpirationDateVisibility,
        PrescriptionExpirationDateOn,
        PrescriptionExpiryInformation,
        PrescriptionExpiryInformationVisibility,
        PrescriptionRefillUntilExpiryDate,
        PrescriptionQtyIssued,
        PrescriptionQtyTotalIssued,
        PrescriptionNextQtyIssued,
        PrescriptionNextDaysSupply,
        /// <summary>
        /// The cost and fee members come in raw and Rounded pairs, and each pair is two separate
        /// values. A template picks the one it needs.
        /// </summary>
        PrescriptionAcquisitionCost,
        PrescriptionInitialUnitCost,
        PrescriptionUnitCost,
        PrescriptionRxCost,
        PrescriptionTotalCost,
        PrescriptionTotalCostRounded,
        /// <summary>
        /// Depends on page receipt type A4, A4Full, Small, Other to adapt the displayed text
        /// </summary>
        PrescriptionReceiptTotalCostTitle,
        /// <summary>
        /// The title, value and visibility for the receipt total are three separate members. The
        /// title text depends on the receipt page type, as noted on the title member.
        /// </summary>
        PrescriptionReceiptTotalCost,
        PrescriptionReceiptTotalCostVisibility,
        PrescriptionReceiptSeeTotalOnNextPageText,
        PrescriptionFeeMarkup,
        PrescriptionFeeMarkupRounded,
        PrescriptionFeeUpCharge,
        PrescriptionFeeUpChargeRounded,
        PrescriptionFeeWithUpCharge,
        PrescriptionPharmacistFee,
        PrescriptionPharmacistFeeRounded,
        /// <summary>
        /// Only some fee members have a Rounded partner. PrescriptionCompliancePackFee has none.
        /// </summary>
        PrescriptionCompliancePackFee,
        PrescriptionRxCostRounded,
        PrescriptionProfit,
        PrescriptionCreationDate,
        PrescriptionPrescriberUniqueId,
        PrescriptionProductPackUniqueId,
        PrescriptionProductIdentifier,
        PrescriptionProductIdentifierVisibility,
        PrescriptionProductIdentifierAccordingToParamVisibility,
        PrescriptionProductIdentifierTextAndId,
        PrescriptionMedicationGenericName,
        PrescriptionMedicationBrandName,
        PrescriptionProductManufacturer,
        PrescriptionProductManufacturerCode,
        PrescriptionProductManufacturerCodeFormatted,
        /// <summary>
        /// Represent the Product name of a regular product or the compound name if the prescription is a compound.
        /// Moreover if the prescription is a compound, composition is customized according to the visibility param.
        /// </summary>
        ProductOrCompound,
        /// <summary>
        /// ProductOrCompound1 and 2, the WithoutCompoundComposition form and the Name form are all
        /// separate from ProductOrCompound above.
        /// </summary>
        ProductOrCompound1,
        ProductOrCompound2,
        ProductOrCompoundWithoutCompoundComposition,
        ProductOrCompoundName,
        MedicationStrength,
        PrescriptionMedicationForm,
        PrescriptionMedicationFormAbbreviation,
        PrescriptionDaysSupply,
        PrescriptionSig,
        /// <summary>
        /// Will contains the Decoded Prescription SIG format in current language
        /// </summary>
        PrescriptionSigDecoded,
        /// <summary>
        /// Sig-related items come in several variants: decoded, decoded non-Latin, with indication,
        /// per language, and conditional. Each is its own member and its own table row.
        /// </summary>
        PrescriptionSigDecodedNonLatin,
        PrescriptionIndicationDecoded,
        /// <summary>
        /// Represents the decoded sig and the indication selected and it separated by a double EOL.
        /// </summary>
        PrescriptionSigAndIndicationDecoded,
        /// <summary>
        /// FirstLanguage, SecondLanguage and BothLanguages are three independent values, not flags
        /// to combine. This enum has no Flags attribute and its implicit values are sequential.
        /// </summary>
        PrescriptionSigAndIndicationDecodedFirstLanguage,
        PrescriptionSigAndIndicationDecodedSecondLanguage,
        PrescriptionSigAndIndicationDecodedBothLanguages,
        PrescriptionSigAndOptionalIndicationDecoded,
        PrescriptionIsIndicationDecodedVisible,
        PrescriptionConditionalSigDecoded,
        /// <summary>
        /// PrescriptionDecodedSig is a separate member from PrescriptionSigDecoded above, even
        /// though the two names contain the same words.
        /// </summary>
        PrescriptionDecodedSig,
        /// <summary>
        /// The four posology items follow the order morning, noon, dinner, night. The posology text
        /// members and the compliance-pack preparation headers and totals further down use the same
        /// order.
        /// </summary>
        PrescriptionMorningPosology,
        PrescriptionNoonPosology,
        PrescriptionDinnerPosology,
        PrescriptionNightPosology,
        PrescriptionAdditionalPreparationPosology1,
        PrescriptionAdditionalPreparationPosology2,
        PrescriptionDrugAppearance,
        PrescriptionDecodedSigDrugAppearance,
        PrescriptionDecodedSigIndicationWhenNeeded,
        PrescriptionDrugAppearanceWhenNeeded,
        /// <summary>
        /// The font size and minimum font size are separate items. Both are needed where a template
        /// scales text between them.
        /// </summary>
        PrescriptionSigAndIndicationDecodedFontSize,
        PrescriptionSigAndIndicationDecodedMinFontSize,
        PrescriptionFirstServiceDate,
        PrescriptionIncludeInCompliancePack,
        PrescriptionGroupingTitle,
        PrescriptionGroupingTitleVisibility,
        PrescriptionMedicationLotWithText,
        PrescriptionIncludeInCompliancePackVisibility,
        CompliancePackPreparationHeaderVisibility,
        CompliancePackPreparationFooterVisibility,
        CompliancePackPreparationMorningHeader,
        CompliancePackPreparationNoonHeader,
        CompliancePackPreparationDinnerHeader,
        CompliancePackPreparationNightHeader,
        CompliancePackPreparationAdvancedHoaWarningVisibility,
        /// <summary>
        /// The preparation totals come in Tablet and Unit sets, four time slots each, which makes
        /// eight distinct members.
        /// </summary>
        CompliancePackPreparationMorningPosologyTabletTotal,
        CompliancePackPreparationNoonPosologyTabletTotal,
        CompliancePackPreparationDinnerPosologyTabletTotal,
        CompliancePackPreparationNightPosologyTabletTotal,
        CompliancePackPreparationMorningPosologyUnitTotal,
        CompliancePackPreparationNoonPosologyUnitTotal,
        CompliancePackPreparationDinnerPosologyUnitTotal,
        CompliancePackPreparationNightPosologyUnitTotal,
        /// <summary>
        /// The column widths and SigMaxChar here are layout values bound as metadata, not patient
        /// data.
        /// </summary>
        CompliancePackPreparationDisplayIndexColumnWidth,
        CompliancePackPreparationPrescriptionServiceColumnWidth,
        CompliancePackPreparationSigMaxChar,
        /// <summary>
        /// It specifies whether the Prescription should be printed with Number of Rx
        /// </summary>
        PreparationNumberOfRxVisibility,
        /// <summary>
        /// It specifies whether the Prescription should be printed with Number of Rx
        /// </summary>
        PrescriptionNumberOfRx,
        /// <summary>
        /// MarChart items here and further down (Signature, FreeText, ColumnWidth and others) are
        /// separate members spread across the enum. Grouping them by moving members would shift
        /// implicit numbers.
        /// </summary>
        MarChartNote,
        PrescriptionMarChartFormat1Visibility,
        PrescriptionMarChartFormat2Visibility,
        PrescriptionIsFirstOfHourVisibility,
        PrescriptionIsLastOfHourVisibility,
        PrescriptionServicePrescriberVisibility,
        PrescriptionServiceColumnOfInitialsInCalendarVisibility,
        PrescriptionServiceColumnOfInitialsInCalendarFormat1Visibility,
        PrescriptionServiceColumnOfInitialsInCalendarFormat2Visibility,
        PatientAddressVisibility,
        /// <summary>
        /// DailyHoa0 to DailyHoa5 are six hour-of-administration slots, indexed 0 to 5. The same 0
        /// to 5 index is used by the QtyDay...Hoa members below.
        /// </summary>
        PrescriptionDailyHoa0,
        PrescriptionDailyHoa1,
        PrescriptionDailyHoa2,
        PrescriptionDailyHoa3,
        PrescriptionDailyHoa4,
        PrescriptionDailyHoa5,
        /// <summary>
        /// The MarChart section width members are layout values. Format1 has three of them and
        /// Format2 has only the total.
        /// </summary>
        PrescriptionMarChartFormat1HoaSectionWidth,
        PrescriptionMarChartFormat1ContentSectionWidth,
        PrescriptionMarChartFormat1TotalSectionWidth,
        PrescriptionMarChartFormat2TotalSectionWidth,
        /// <summary>
        /// PrescriptionDay0 to PrescriptionDay39 are 40 day slots, indexed 0 to 39. The Visibility,
        /// ColumnWidth and Date groups that follow use the same 40 indices, so a day N slot is the
        /// same N in each group.
        /// </summary>
        PrescriptionDay0,
        PrescriptionDay1,
        PrescriptionDay2,
        PrescriptionDay3,
        PrescriptionDay4,
        PrescriptionDay5,
        PrescriptionDay6,
        PrescriptionDay7,
        PrescriptionDay8,
        PrescriptionDay9,
        PrescriptionDay10,
        PrescriptionDay11,
        PrescriptionDay12,
        PrescriptionDay13,
        PrescriptionDay14,
        PrescriptionDay15,
        PrescriptionDay16,
        PrescriptionDay17,
        PrescriptionDay18,
        PrescriptionDay19,
        PrescriptionDay20,
        PrescriptionDay21,
        PrescriptionDay22,
        PrescriptionDay23,
        PrescriptionDay24,
        PrescriptionDay25,
        PrescriptionDay26,
        PrescriptionDay27,
        PrescriptionDay28,
        PrescriptionDay29,
        PrescriptionDay30,
        PrescriptionDay31,
        PrescriptionDay32,
        PrescriptionDay33,
        PrescriptionDay34,
        PrescriptionDay35,
        PrescriptionDay36,
        PrescriptionDay37,
        PrescriptionDay38,
        PrescriptionDay39,
        /// <summary>
        /// There are 40 visibility slots here, one for each PrescriptionDay index 0 to 39.
        /// </summary>
        PrescriptionVisibilityDay0,
        PrescriptionVisibilityDay1,
        PrescriptionVisibilityDay2,
        PrescriptionVisibilityDay3,
        PrescriptionVisibilityDay4,
        PrescriptionVisibilityDay5,
        PrescriptionVisibilityDay6,
        PrescriptionVisibilityDay7,
        PrescriptionVisibilityDay8,
        PrescriptionVisibilityDay9,
        PrescriptionVisibilityDay10,
        PrescriptionVisibilityDay11,
        PrescriptionVisibilityDay12,
        PrescriptionVisibilityDay13,
        PrescriptionVisibilityDay14,
        PrescriptionVisibilityDay15,
        PrescriptionVisibilityDay16,
        PrescriptionVisibilityDay17,
        PrescriptionVisibilityDay18,
        PrescriptionVisibilityDay19,
        PrescriptionVisibilityDay20,
        PrescriptionVisibilityDay21,
        PrescriptionVisibilityDay22,
        PrescriptionVisibilityDay23,
        PrescriptionVisibilityDay24,
        PrescriptionVisibilityDay25,
        PrescriptionVisibilityDay26,
        PrescriptionVisibilityDay27,
        PrescriptionVisibilityDay28,
        PrescriptionVisibilityDay29,
        PrescriptionVisibilityDay30,
        PrescriptionVisibilityDay31,
        PrescriptionVisibilityDay32,
        PrescriptionVisibilityDay33,
        PrescriptionVisibilityDay34,
        PrescriptionVisibilityDay35,
        PrescriptionVisibilityDay36,
        PrescriptionVisibilityDay37,
        PrescriptionVisibilityDay38,
        PrescriptionVisibilityDay39,
        /// <summary>
        /// There are 40 column width slots here, one for each PrescriptionDay index 0 to 39.
        /// </summary>
        PrescriptionColumnWidthDay0,
        PrescriptionColumnWidthDay1,
        PrescriptionColumnWidthDay2,
        PrescriptionColumnWidthDay3,
        PrescriptionColumnWidthDay4,
        PrescriptionColumnWidthDay5,
        PrescriptionColumnWidthDay6,
        PrescriptionColumnWidthDay7,
        PrescriptionColumnWidthDay8,
        PrescriptionColumnWidthDay9,
        PrescriptionColumnWidthDay10,
        PrescriptionColumnWidthDay11,
        PrescriptionColumnWidthDay12,
        PrescriptionColumnWidthDay13,
        PrescriptionColumnWidthDay14,
        PrescriptionColumnWidthDay15,
        PrescriptionColumnWidthDay16,
        PrescriptionColumnWidthDay17,
        PrescriptionColumnWidthDay18,
        PrescriptionColumnWidthDay19,
        PrescriptionColumnWidthDay20,
        PrescriptionColumnWidthDay21,
        PrescriptionColumnWidthDay22,
        PrescriptionColumnWidthDay23,
        PrescriptionColumnWidthDay24,
        PrescriptionColumnWidthDay25,
        PrescriptionColumnWidthDay26,
        PrescriptionColumnWidthDay27,
        PrescriptionColumnWidthDay28,
        PrescriptionColumnWidthDay29,
        PrescriptionColumnWidthDay30,
        PrescriptionColumnWidthDay31,
        PrescriptionColumnWidthDay32,
        PrescriptionColumnWidthDay33,
        PrescriptionColumnWidthDay34,
        PrescriptionColumnWidthDay35,
        PrescriptionColumnWidthDay36,
        PrescriptionColumnWidthDay37,
        PrescriptionColumnWidthDay38,
        PrescriptionColumnWidthDay39,
        /// <summary>
        /// There are 40 date slots here, one for each PrescriptionDay index 0 to 39.
        /// </summary>
        PrescriptionDate0,
        PrescriptionDate1,
        PrescriptionDate2,
        PrescriptionDate3,
        PrescriptionDate4,
        PrescriptionDate5,
        PrescriptionDate6,
        PrescriptionDate7,
        PrescriptionDate8,
        PrescriptionDate9,
        PrescriptionDate10,
        PrescriptionDate11,
        PrescriptionDate12,
        PrescriptionDate13,
        PrescriptionDate14,
        PrescriptionDate15,
        PrescriptionDate16,
        PrescriptionDate17,
        PrescriptionDate18,
        PrescriptionDate19,
        PrescriptionDate20,
        PrescriptionDate21,
        PrescriptionDate22,
        PrescriptionDate23,
        PrescriptionDate24,
        PrescriptionDate25,
        PrescriptionDate26,
        PrescriptionDate27,
        PrescriptionDate28,
        PrescriptionDate29,
        PrescriptionDate30,
        PrescriptionDate31,
        PrescriptionDate32,
        PrescriptionDate33,
        PrescriptionDate34,
        PrescriptionDate35,
        PrescriptionDate36,
        PrescriptionDate37,
        PrescriptionDate38,
        PrescriptionDate39,
        /// <summary>
        /// The grid of quantities is indexed by day 0 to 39 and hour slot 0 to 5. That gives 40 × 6
        /// = 240 members, ordered day-major: the six Hoa values of Day0 come first, then those of
        /// Day1. Adding a day or an hour slot means inserting into every group.
        /// </summary>
        PrescriptionQtyDay0Hoa0,
        PrescriptionQtyDay0Hoa1,
        PrescriptionQtyDay0Hoa2,
        PrescriptionQtyDay0Hoa3,
        PrescriptionQtyDay0Hoa4,
        PrescriptionQtyDay0Hoa5,
        PrescriptionQtyDay1Hoa0,
        PrescriptionQtyDay1Hoa1,
        PrescriptionQtyDay1Hoa2,
        PrescriptionQtyDay1Hoa3,
        PrescriptionQtyDay1Hoa4,
        PrescriptionQtyDay1Hoa5,
        PrescriptionQtyDay2Hoa0,
        PrescriptionQtyDay2Hoa1,
        PrescriptionQtyDay2Hoa2,
        PrescriptionQtyDay2Hoa3,
        PrescriptionQtyDay2Hoa4,
        PrescriptionQtyDay2Hoa5,
        PrescriptionQtyDay3Hoa0,
        PrescriptionQtyDay3Hoa1,
        PrescriptionQtyDay3Hoa2,
        PrescriptionQtyDay3Hoa3,
        PrescriptionQtyDay3Hoa4,
        PrescriptionQtyDay3Hoa5,
        PrescriptionQtyDay4Hoa0,
        PrescriptionQtyDay4Hoa1,
        PrescriptionQtyDay4Hoa2,
        PrescriptionQtyDay4Hoa3,
        PrescriptionQtyDay4Hoa4,
        PrescriptionQtyDay4Hoa5,
        PrescriptionQtyDay5Hoa0,
        PrescriptionQtyDay5Hoa1,
        PrescriptionQtyDay5Hoa2,
        PrescriptionQtyDay5Hoa3,
        PrescriptionQtyDay5Hoa4,
        PrescriptionQtyDay5Hoa5,
        PrescriptionQtyDay6Hoa0,
        PrescriptionQtyDay6Hoa1,
        PrescriptionQtyDay6Hoa2,
        PrescriptionQtyDay6Hoa3,
        PrescriptionQtyDay6Hoa4,
        PrescriptionQtyDay6Hoa5,
        PrescriptionQtyDay7Hoa0,
        PrescriptionQtyDay7Hoa1,
        PrescriptionQtyDay7Hoa2,
        PrescriptionQtyDay7Hoa3,
        PrescriptionQtyDay7Hoa4,
        PrescriptionQtyDay7Hoa5,
        PrescriptionQtyDay8Hoa0,
        PrescriptionQtyDay8Hoa1,
        PrescriptionQtyDay8Hoa2,
        PrescriptionQtyDay8Hoa3,
        PrescriptionQtyDay8Hoa4,
        PrescriptionQtyDay8Hoa5,
        PrescriptionQtyDay9Hoa0,
        PrescriptionQtyDay9Hoa1,
        PrescriptionQtyDay9Hoa2,
        PrescriptionQtyDay9Hoa3,
        PrescriptionQtyDay9Hoa4,
        PrescriptionQtyDay9Hoa5,
        PrescriptionQtyDay10Hoa0,
        PrescriptionQtyDay10Hoa1,
        PrescriptionQtyDay10Hoa2,
        PrescriptionQtyDay10Hoa3,
        PrescriptionQtyDay10Hoa4,
        PrescriptionQtyDay10Hoa5,
        PrescriptionQtyDay11Hoa0,
        PrescriptionQtyDay11Hoa1,
        PrescriptionQtyDay11Hoa2,
        PrescriptionQtyDay11Hoa3,
        PrescriptionQtyDay11Hoa4,
        PrescriptionQtyDay11Hoa5,
        PrescriptionQtyDay12Hoa0,
        PrescriptionQtyDay12Hoa1,
        PrescriptionQtyDay12Hoa2,
        PrescriptionQtyDay12Hoa3,
        PrescriptionQtyDay12Hoa4,
        PrescriptionQtyDay12Hoa5,
        PrescriptionQtyDay13Hoa0,
        PrescriptionQtyDay13Hoa1,
        PrescriptionQtyDay13Hoa2,
        PrescriptionQtyDay13Hoa3,
        PrescriptionQtyDay13Hoa4,
        PrescriptionQtyDay13Hoa5,
        PrescriptionQtyDay14Hoa0,
        PrescriptionQtyDay14Hoa1,
        PrescriptionQtyDay14Hoa2,
        PrescriptionQtyDay14Hoa3,
        PrescriptionQtyDay14Hoa4,
        PrescriptionQtyDay14Hoa5,
        PrescriptionQtyDay15Hoa0,
        PrescriptionQtyDay15Hoa1,
        PrescriptionQtyDay15Hoa2,
        PrescriptionQtyDay15Hoa3,
        PrescriptionQtyDay15Hoa4,
        PrescriptionQtyDay15Hoa5,
        PrescriptionQtyDay16Hoa0,
        PrescriptionQtyDay16Hoa1,
        PrescriptionQtyDay16Hoa2,
        PrescriptionQtyDay16Hoa3,
        PrescriptionQtyDay16Hoa4,
        PrescriptionQtyDay16Hoa5,
        PrescriptionQtyDay17Hoa0,
        PrescriptionQtyDay17Hoa1,
        PrescriptionQtyDay17Hoa2,
        PrescriptionQtyDay17Hoa3,
        PrescriptionQtyDay17Hoa4,
        PrescriptionQtyDay17Hoa5,
        PrescriptionQtyDay18Hoa0,
        PrescriptionQtyDay18Hoa1,
        PrescriptionQtyDay18Hoa2,
        PrescriptionQtyDay18Hoa3,
        PrescriptionQtyDay18Hoa4,
        PrescriptionQtyDay18Hoa5,
        PrescriptionQtyDay19Hoa0,
        PrescriptionQtyDay19Hoa1,
        PrescriptionQtyDay19Hoa2,
        PrescriptionQtyDay19Hoa3,
        PrescriptionQtyDay19Hoa4,
        PrescriptionQtyDay19Hoa5,
        PrescriptionQtyDay20Hoa0,
        PrescriptionQtyDay20Hoa1,
        PrescriptionQtyDay20Hoa2,
        PrescriptionQtyDay20Hoa3,
        PrescriptionQtyDay20Hoa4,
        PrescriptionQtyDay20Hoa5,
        PrescriptionQtyDay21Hoa0,
        PrescriptionQtyDay21Hoa1,
        PrescriptionQtyDay21Hoa2,
        PrescriptionQtyDay21Hoa3,
        PrescriptionQtyDay21Hoa4,
        PrescriptionQtyDay21Hoa5,
        PrescriptionQtyDay22Hoa0,
        PrescriptionQtyDay22Hoa1,
        PrescriptionQtyDay22Hoa2,
        PrescriptionQtyDay22Hoa3,
        PrescriptionQtyDay22Hoa4,
        PrescriptionQtyDay22Hoa5,
        PrescriptionQtyDay23Hoa0,
        PrescriptionQtyDay23Hoa1,
        PrescriptionQtyDay23Hoa2,
        PrescriptionQtyDay23Hoa3,
        PrescriptionQtyDay23Hoa4,
        PrescriptionQtyDay23Hoa5,
        PrescriptionQtyDay24Hoa0,
        PrescriptionQtyDay24Hoa1,
        PrescriptionQtyDay24Hoa2,
        PrescriptionQtyDay24Hoa3,
        PrescriptionQtyDay24Hoa4,
        PrescriptionQtyDay24Hoa5,
        PrescriptionQtyDay25Hoa0,
        PrescriptionQtyDay25Hoa1,
        PrescriptionQtyDay25Hoa2,
        PrescriptionQtyDay25Hoa3,
        PrescriptionQtyDay25Hoa4,
        PrescriptionQtyDay25Hoa5,
        PrescriptionQtyDay26Hoa0,
        PrescriptionQtyDay26Hoa1,
        PrescriptionQtyDay26Hoa2,
        PrescriptionQtyDay26Hoa3,
        PrescriptionQtyDay26Hoa4,
        PrescriptionQtyDay26Hoa5,
        PrescriptionQtyDay27Hoa0,
        PrescriptionQtyDay27Hoa1,
        PrescriptionQtyDay27Hoa2,
        PrescriptionQtyDay27Hoa3,
        PrescriptionQtyDay27Hoa4,
        PrescriptionQtyDay27Hoa5,
        PrescriptionQtyDay28Hoa0,
        PrescriptionQtyDay28Hoa1,
        PrescriptionQtyDay28Hoa2,
        PrescriptionQtyDay28Hoa3,
        PrescriptionQtyDay28Hoa4,
        PrescriptionQtyDay28Hoa5,
        PrescriptionQtyDay29Hoa0,
        PrescriptionQtyDay29Hoa1,
        PrescriptionQtyDay29Hoa2,
        PrescriptionQtyDay29Hoa3,
        PrescriptionQtyDay29Hoa4,
        PrescriptionQtyDay29Hoa5,
        PrescriptionQtyDay30Hoa0,
        PrescriptionQtyDay30Hoa1,
        PrescriptionQtyDay30Hoa2,
        PrescriptionQtyDay30Hoa3,
        PrescriptionQtyDay30Hoa4,
        PrescriptionQtyDay30Hoa5,
        PrescriptionQtyDay31Hoa0,
        PrescriptionQtyDay31Hoa1,
        PrescriptionQtyDay31Hoa2,
        PrescriptionQtyDay31Hoa3,
        PrescriptionQtyDay31Hoa4,
        PrescriptionQtyDay31Hoa5,
        PrescriptionQtyDay32Hoa0,
        PrescriptionQtyDay32Hoa1,
        PrescriptionQtyDay32Hoa2,
        PrescriptionQtyDay32Hoa3,
        PrescriptionQtyDay32Hoa4,
        PrescriptionQtyDay32Hoa5,
        PrescriptionQtyDay33Hoa0,
        PrescriptionQtyDay33Hoa1,
        PrescriptionQtyDay33Hoa2,
        PrescriptionQtyDay33Hoa3,
        PrescriptionQtyDay33Hoa4,
        PrescriptionQtyDay33Hoa5,
        PrescriptionQtyDay34Hoa0,
        PrescriptionQtyDay34Hoa1,
        PrescriptionQtyDay34Hoa2,
        PrescriptionQtyDay34Hoa3,
        PrescriptionQtyDay34Hoa4,
        PrescriptionQtyDay34Hoa5,
        PrescriptionQtyDay35Hoa0,
        PrescriptionQtyDay35Hoa1,
        PrescriptionQtyDay35Hoa2,
        PrescriptionQtyDay35Hoa3,
        PrescriptionQtyDay35Hoa4,
        PrescriptionQtyDay35Hoa5,
        PrescriptionQtyDay36Hoa0,
        PrescriptionQtyDay36Hoa1,
        PrescriptionQtyDay36Hoa2,
        PrescriptionQtyDay36Hoa3,
        PrescriptionQtyDay36Hoa4,
        PrescriptionQtyDay36Hoa5,
        PrescriptionQtyDay37Hoa0,
        PrescriptionQtyDay37Hoa1,
        PrescriptionQtyDay37Hoa2,
        PrescriptionQtyDay37Hoa3,
        PrescriptionQtyDay37Hoa4,
        PrescriptionQtyDay37Hoa5,
        PrescriptionQtyDay38Hoa0,
        PrescriptionQtyDay38Hoa1,
        PrescriptionQtyDay38Hoa2,
        PrescriptionQtyDay38Hoa3,
        PrescriptionQtyDay38Hoa4,
        PrescriptionQtyDay38Hoa5,
        PrescriptionQtyDay39Hoa0,
        PrescriptionQtyDay39Hoa1,
        PrescriptionQtyDay39Hoa2,
        PrescriptionQtyDay39Hoa3,
        PrescriptionQtyDay39Hoa4,
        PrescriptionQtyDay39Hoa5,
        /// <summary>
        /// The LegalStatus... members and the short forms below them are separate items that share
        /// the same suffixes.
        /// </summary>
        PrescriptionLegalStatusNAR,
        PrescriptionLegalStatusCTR,
        PrescriptionLegalStatusPRN,
        PrescriptionLegalStatusND,
        PrescriptionNAR,
        PrescriptionCTR,
        PrescriptionPRN,
        PrescriptionOTC,
        PrescriptionND,
        /// <summary>
        /// Constant value comes from Global.Please.Ref represent in English and French. 
        /// </summary>
        PrescriptionREF,
        /// <summary>
        /// TxNumber and RxNumber are different items, and each has its own formatted or barcode
        /// form elsewhere in the enum.
        /// </summary>
        PrescriptionTxNumber,
        PrescriptionRxNumber,
        PrescriptionFormattedRxNumber,
        PrescriptionPriceCode,
        PrescriptionPriceCodeDescription,
        PrescriptionProductSelection,
        PrescriptionTpAuthCode,
        /// <summary>
        /// HOA format: Hour of Administration.
        /// </summary>
        PrescriptionFormattedHoa,
        PrescriptionState,
        /// <summary>
        /// Based on the configuration of Warning Label (WarningCode), it will configure the Warning Icon to use for this warning code (e.g.: Avoid Alchol, Ask for food...).
        /// </summary>
        PrescriptionWarningCodeIcon1,
        /// <summary>
        /// The warning code icon and text members both run 1 to 5. The Enabled members below run
        /// only 1 to 3.
        /// </summary>
        PrescriptionWarningCodeIcon2,
        PrescriptionWarningCodeIcon3,
        PrescriptionWarningCodeIcon4,
        PrescriptionWarningCodeIcon5,
        PrescriptionWarningCodeText1,
        PrescriptionWarningCodeText2,
        PrescriptionWarningCodeText3,
        PrescriptionWarningCodeText4,
        PrescriptionWarningCodeText5,
        /// <summary>
        /// For each warning code metadata in the latest version of PrescriptionSynthesis type vm, it indicate whether there is at least 1 configured active Warning Code.
        /// </summary>
        PrescriptionWarningCodeEnabled1,
        PrescriptionWarningCodeEnabled2,
        PrescriptionWarningCodeEnabled3,
        /// <summary>
        /// Same as PrescriptionWarningCode3 Enabled metadata which it indicate whether there is at least 1 configured active Warning Code.
        /// </summary>
        PrescriptionLabelAreWarningCodesEnabled,
        /// <summary>
        /// Same as PrescriptionElectronicEMarBarcode3 which it indicate whether there is at least 1 configured active Electronic Emar Barcode.
        /// </summary>
        PrescriptionLabelAreElectronicEmarBarcodesEnabled,
        /// <summary>
        /// Used on OOCL Prescription label
        /// </summary>
        PrescriptionLabelElectronicEmarBarCode,
        /// <summary>
        /// Insurer-related members are numbered per insurer slot. Insurer and InsurerPaid go up to
        /// 4, while RxAmount, DeductibleAmount, CoInsurerAmount, ClaimResult and
        /// SurplusNotCoveredAmount stop at 3. Check the range of a group before adding a slot to
        /// it.
        /// </summary>
        PrescriptionToBePaid,
        PrescriptionInsurer1,
        PrescriptionInsurer2,
        PrescriptionInsurer3,
        PrescriptionInsurer4,
        PrescriptionInsurerPaid1,
        PrescriptionInsurerPaid2,
        PrescriptionInsurerPaid3,
        PrescriptionInsurerPaid4,
        PrescriptionRxAmount1,
        PrescriptionRxAmount2,
        PrescriptionRxAmount3,
        /// <summary>
        /// InsurerAmount runs 1 to 4, unlike the neighbouring amount groups that stop at 3.
        /// </summary>
        PrescriptionInsurerAmount1,
        PrescriptionInsurerAmount2,
        PrescriptionInsurerAmount3,
        PrescriptionInsurerAmount4,
        PrescriptionDeductibleAmount1,
        PrescriptionDeductibleAmount2,
        PrescriptionDeductibleAmount3,
        PrescriptionCoInsurerAmount1,
        PrescriptionCoInsurerAmount2,
        PrescriptionCoInsurerAmount3,
        PrescriptionClaimResult1,
        PrescriptionClaimResult2,
        PrescriptionClaimResult3,
        PrescriptionSurplusNotCoveredAmount1,
        PrescriptionSurplusNotCoveredAmount2,
        PrescriptionSurplusNotCoveredAmount3,
        /// <summary>
        /// This per-slot visibility runs 1 to 3, matching the three-slot amount groups above.
        /// </summary>
        PrescriptionIsRamqInsurerVisibility1,
        PrescriptionIsRamqInsurerVisibility2,
        PrescriptionIsRamqInsurerVisibility3,
        PrescriptionConditionalSigDecodedVisibility,
        PrescriptionHoaCalendarVisibility,
        PrescriptionHoaCalendarConditionalVisibility,
        /// <summary>
        /// A blank line follows this member, but blank lines do not affect implicit numbering. The
        /// numbers keep counting straight across it.
        /// </summary>
        PrescriptionRemainingUntilDate,

        /// <summary>
        /// The deferred and new or stopped items are separate members with overlapping wording, so
        /// each needs its own table row.
        /// </summary>
        PrescriptionNewOrDeferredRx,
        PrescriptionDeferredOrStoppedRx,
        PrescriptionDeferredFormatted,
        PrescriptionDeferredRx,
        PrescriptionRxFormattedDeferred,
        PrescriptionRxAttributeStatusString,
        PrescriptionNoSubstitution,
        /// <summary>
        /// Same as PrescriptionNoSubstitution except that is it separated with line break when using Epson printer.
        /// </summary>
        PrescriptionLineBreakNoSubstitution,
        PrescriptionNoSubProductSelection,
        PrescriptionRefillUntil,
        PrescriptionQtyTotalPrescribed,
        PrescriptionRemainingQty,
        PrescriptionTotalDaysSupply,
        PrescriptionAdministrationRoute,
        PrescriptionDiscontinuationReason,
        PrescriptionRxDisNumber,
        PrescriptionFormattedRxDisNumber,
        PrescriptionRxDisStatus,
        PrescriptionSnapCap,
        PrescriptionSnapCapVisibility,
        PrescriptionNarcoticVisibility,
        PrescriptionNonNarcoticVisibility,
        PrescriptionRxAttributeFormatted,
        /// <summary>
        /// Depends on page receipt type A4, A4Full, Small, Other to adapt the displayed text
        /// </summary>
        PrescriptionReceiptSubTotalCostVisibility,
        PrescriptionReceiptSubTotalCostTitle,
        PrescriptionReceiptSubTotalCost,
        /// <summary>
        /// Federal and provincial tax each have title, value and visibility members, matching the
        /// pattern of the subtotal above.
        /// </summary>
        PrescriptionReceiptTotalFederalTaxVisibility,
        PrescriptionReceiptTotalFederalTaxTitle,
        PrescriptionReceiptTotalFederalTax,
        PrescriptionReceiptTotalProvincialTaxVisibility,
        PrescriptionReceiptTotalProvincialTaxTitle,
        PrescriptionReceiptTotalProvincialTax,
        PrescriptionReceiptTaxableAttribute,
        PrescriptionReceiptTaxableAttributeVisibility,
        PrescriptionChargedToAccountIndicatorVisibility,
        PrescriptionStatus,
        PrescriptionStatusVisibility,
        PrescriptionStatusActiveVisibility,
        PrescriptionStatusReason,
        PrescriptionTaxableRxAmount,
        /// <summary>
        /// Cumulative contribution is numbered 1 to 3, like the other three-slot insurer groups.
        /// </summary>
        PrescriptionCumulativeContribution1,
        PrescriptionCumulativeContribution2,
        PrescriptionCumulativeContribution3,
        PrescriptionNbRefillAndUntil,
        PrescriptionNbRefill,
        PrescriptionUntil,
        PrescriptionTotalQtyPrescribed,
        PrescriptionFirstFill,
        PrescriptionLastFill,
        PrescriptionLastFillQtyDaysAgo,
        PrescriptionFillByFormattedNames,
        PrescriptionOldPrice,
        PrescriptionPreviousPaid,
        PrescriptionPreviousPaidVisibility,
        PrescriptionRegularProduct,
        PrescriptionRegularProductWithoutQty,
        PrescriptionQtyOwedMedicationName,
        PrescriptionCompoundComposition,
        PrescriptionCompoundCompositionName,
        PrescriptionProductOrCompoundCompositionName,
        PrescriptionNotCompoundVisibility,
        PrescriptionCompoundVisibility,
        PrescriptionMinimumRefillInterval,
        PrescriptionSpecialPrograms,
        PrescriptionWithDrugNameVisibility,
        PrescriptionWithoutDrugNameVisibility,
        PrescriptionWithoutDrugName,
        PrescriptionBarcodeTxNumber,
        PrescriptionReceiptBarcode,
        PrescriptionReceiptBarcodeVisible,
        PrescriptionDeductibleToDate,
        PrescriptionPharmacistAdditionalFeeRounded,
        PrescriptionPharmacistAllFeesRounded,
        PrescriptionMedicationLot,
        PrescriptionDistributionType,
        PrescriptionLabelBarcode,
        /// <summary>
        /// The MedicationReport items are plural names for list-valued data, one member per column.
        /// </summary>
        MedicationReportRxNumbers,
        MedicationReportQuantities,
        MedicationReportProducts,
        MedicationReportProductsLong,
        MedicationReportServiceDates,
        MedicationReportRefills,
        PrescriptionAdditionalInfoVisibility,
        OriginalPrescriptionNoSubstitution,
        /// <summary>
        /// These names are used as they stand, and they must equal their ReportMetaData Name.
        /// </summary>
        PrescriptionRamqExceptionCode,
        PrescriptionRamqOdbAllExceptionCode,
        OriginalPrescriptionRefillUntilDate,
        OriginalPrescriptionRxExpiryDate,
        PrescriptionOtherPrescriberVisibility,
        PrescriptionNMSStatusVisibility,
        PrescriptionNMSStatus,
        PrescriptionServiceCompliancePack,
        /// <summary>
        /// The Original... members mirror current prescription members such as brand name,
        /// strength, form and quantities. They are separate values, so changing one side does not
        /// change the other.
        /// </summary>
        PrescriptionOriginalMedicationBrandName,
        PrescriptionOriginalMedicationStrength,
        PrescriptionOriginalMedicationForm,
        PrescriptionOriginalQtyPrescribed,
        PrescriptionOriginalTotalQtyPrescribed,
        PrescriptionOriginalNumberOfRefills,
        PrescriptionOriginalAdministrationRouteName,
        PrescriptionOriginalMinimumRefillInterval,
        PrescriptionOriginalDaysSupply,
        PrescriptionOriginalTotalDaysSupply,
        PrescriptionOriginalSigDecoded,
        PrescriptionQtyBalance,
        PrescriptionQtyBalanceOwed,
        /// <summary>
        /// The balance owing visibilities include positive, negated, according to a parameter,
        /// remaining and complete variants, each a distinct value.
        /// </summary>
        PrescriptionIsBalanceOwingVisibility,
        PrescriptionIsBalanceOwingAccordingToParamVisibility,
        PrescriptionIsNotBalanceOwingVisibility,
        PrescriptionIsBalanceOwingQtyOwedRemainingVisibility,
        PrescriptionIsBalanceOwingQtyOwedCompleteVisibility,
        /// <summary>
        /// The HOA instruction visibility comes in plain, collapsed, inverted and conditional
        /// forms, which are four separate members.
        /// </summary>
        PrescriptionHoaCompliancePackInstructions,
        PrescriptionHoaCompliancePackInstructionsVisibility,
        PrescriptionHoaCompliancePackInstructionsCollapsedVisibility,
        PrescriptionHoaCompliancePackInstructionsInvertedVisibility,
        PrescriptionHoaCompliancePackInstructionsConditionalVisibility,
        PrescriptionRgamPrice,
        PrescriptionDrugCost,
        PrescriptionWholesalerMargin,
        PrescriptionRxCostWithoutFeeMarkup,
        PrescriptionAllFees,
        /// <summary>
        /// The DUR interaction items are three separate lists, and each is bound on its own.
        /// </summary>
        DURAllergyDrugInteractions,
        DURDrugDrugInteractions,
        DURDrugMedicalConditionInteractions,
        /// <summary>
        /// Display numbering used for ordering prescription in different reports (prescription history report, compliancepack, ...).
        /// </summary>
        PrescriptionDisplayIndex,
        PrescriptionDisplayIndexVisibility,
        PrescriptionBackgroundColor,
        PrescriptionProductPicture,
        PrescriptionDisplayProductPictureVisibility,
        PrescriptionReceiptNumberOfRx,
        PrescriptionReceiptNumberOfRxVisibility,
        PrescriptionRefillUntilTextVisibility,
        PrescriptionRxExpirationTextVisibility,
        /// <summary>
        /// Used when Max Dispense Qty: N Visibility is checked. It ensures the text is not printed if the value is not filled or when doing a transfer
        /// </summary>
        MaxDispenseQtyTextVisibility,
        /// <summary>
        /// Used when Minimum Refill Interval: N Visibility is checked. It ensures the text is not printed if the value is not filled or when doing a transfer
        /// </summary>
        MinimumRefillIntervalTextVisibility,
        /// <summary>
        /// These MarChart members sit apart from the MarChartNote group above. Regrouping them
        /// would change implicit numbers.
        /// </summary>
        MarChartSignature,
        MarChartFreeText,
        MarChartColumnWidth,
        MarChartHoleVisibility,
        MarChartLandscapeHoleVisibility,
        MarChartContentData,
        MarChartPeriodDates,
        /// <summary>
        /// High Risk information of a specific prescription product (<see cref="Enum.PrescriptionProductHighRisk"/>).
        /// </summary>
        PrescriptionProductHighRiskVisibility,
        /// <summary>
        /// The calendar entry items describe one calendar cell: day, date and values.
        /// CalendarHeader and the day column visibility apply to the whole calendar.
        /// </summary>
        CalendarEntryDay,
        CalendarEntryDate,
        CalendarEntryValues,
        CalendarHeader,
        CalendarDayColumnVisibility,
        /// <summary>
        /// Compound items cover the prepared compound itself. Fees appear only in Rounded form
        /// here.
        /// </summary>
        CompoundQtyPrepared,
        CompoundProductName,
        CompoundMedicationStrength,
        CompoundMedicationForm,
        CompoundProductIdentifier,
        CompoundIngredient,
        CompoundActiveIng,
        CompoundType,
        CompoundDetail,
        CompoundPreparationTime,
        CompoundExpirationDate,
        CompoundPackSize,
        CompoundCost,
        CompoundCostVisibility,
        /// <summary>
        /// Indicate if there is Compound Prescription Ingredients to display
        /// </summary>
        PreparationIngredientsVisibility,
        CompoundPackagingFeeRounded,
        CompoundTransportFeeRounded,
        CompoundIngredientExceptionJustification,
        /// <summary>
        /// Display the compounding category description appended by the id. (e.g. "0 - Formule trs simple ", "1 - Formule simple")
        /// </summary>
        CompoundCategoryValue,
        /// <summary>
        /// Indicate if Prescription is prepared externally or not (Ext prep. : Yes or Ext prep. : No).
        /// </summary>
        ExternalPreparationVisibility,
        /// <summary>
        /// External Preparation Description Text 
        /// </summary>
        ExternalPreparationText,
        /// <summary>
        /// These plural members hold combined lists rather than the numbered insurer slots above.
        /// </summary>
        PrescriptionInsurers,
        PrescriptionServiceCodes,
        PrescriptionServiceType,
        /// <summary>
        /// Indicate if Prescription is prepared with capusles or not (Capsule Not Prepared with Capsule Filler etc..).
        /// </summary>
        PreparedWithCapsuleFillerVisibility,
        /// <summary>
        /// With or Without Capsule Filler Text 
        /// </summary>
        PreparedWithCapsuleFillerText,


        /// <summary>
        /// Patient items start here after two blank lines. The blank lines do not affect numbering.
        /// </summary>
        PatientFirstName,
        PatientLastName,
        /// <summary>
        /// <see cref="Model.PatientAddress.Address1"/>.
        /// </summary>
        PatientAddress,
        /// <summary>
        /// Each of the four address kinds (home, delivery, billing, other) has its own address,
        /// city, province and postal code members. The home kind uses Zip in the name while the
        /// establishment group uses Postal. The names must match the table as they stand.
        /// </summary>
        PatientFullAddress,
        PatientCity,
        PatientProvinceCode,
        PatientZipCode,
        /// <summary>
        /// <see cref="Model.PatientAddress.Address1"/>.
        /// </summary>
        PatientDeliveryAddress,
        PatientDeliveryCity,
        PatientDeliveryProvinceCode,
        PatientDeliveryZipCode,
        /// <summary>
        /// <see cref="Model.PatientAddress.Address1"/>.
        /// </summary>
        PatientBillingAddress,
        PatientBillingCity,
        PatientBillingProvinceCode,
        PatientBillingZipCode,
        /// <summary>
        /// <see cref="Model.PatientAddress.Address1"/>.
        /// </summary>
        PatientOtherAddress,
        PatientOtherCity,
        PatientOtherProvinceCode,
        PatientOtherZipCode,
        PatientPhone,
        PatientPhoneVisibility,
        PatientEmail,
        PatientPhn,
        PatientBirthDate,
        PatientAge,
        FormattedPatientAge,
        PatientGender,
        PatientGenderAbbreviation,
        PatientHeight,
        PatientWeight,
        PatientCreatineClearance,
        PatientAllergies,
        /// <summary>
        /// The patient list members each pair a raw item with a FormattedListOf... item. They are
        /// separate values.
        /// </summary>
        FormattedListOfAllergies,
        PatientMedicalConditions,
        FormattedListOfMedicalConditions,
        PatientIntolerances,
        FormattedListOfMedicalIntolerances,
        PatientResidenceName,
        PatientResidenceAddress,
        PatientResidencePhone,
        PatientOTCMedications,
        PatientResidenceCityProvincePostalCode,
        PatientThirdParty,
        PatientThirdPartyFullList,
        PatientIneffectiveProducts,
        FormattedListOfIneffectiveProducts,
        PatientProductsOrClassesToAvoid,
        FormattedListOfProductsOrClassesToAvoid,
        PatientAdverseReactions,
        FormattedListOfAdverseReactions,
        /// <summary>
        /// ClinicalProblem1 to 3 and the Left and Right members are separate ways of laying out the
        /// same kind of data.
        /// </summary>
        ClinicalProblem1,
        ClinicalProblem2,
        ClinicalProblem3,
        PatientClinicalProblemsLeft,
        PatientClinicalProblemsRight,
        Base64PatientPicture,
        /// <summary>
        /// The picture width and height are bound alongside the Base64 picture. The scanned-image
        /// group further down follows the same pattern.
        /// </summary>
        PatientPictureWidth,
        PatientPictureHeight,
        IsPictureEnabled,
        IsPictureEnabledNegated,
        /// <summary>
        /// Patient identifier of the selected or default participant (patient).
        /// </summary>
        PatientUniqueId,
        /// <summary>
        /// The per-kind address visibility and comment members follow the same home, delivery,
        /// billing, other order as the address groups above.
        /// </summary>
        PatientAddressHomeVisibility,
        PatientAddressDeliveryVisibility,
        PatientAddressBillingVisibility,
        PatientAddressOtherVisibility,
        PatientAddressHomeComment,
        PatientAddressDeliveryComment,
        PatientAddressBillingComment,
        PatientAddressOtherComment,
        PatientEmptyRecordVisibility,
        FormattedPatientFullName,
        PatientSnapCap,
        PatientSnapCapVisibility,
        PatientQrCode,
        PatientNote,
        /// <summary>
        /// Returns the patient's note composed of over lines, to be used if you want to have an over line below each lines
        /// </summary>
        PatientNoteLinesVisibility,
        PatientSupportProgramNumber,
        PatientSupportProgramNumberVisibility,
        PatientMiddleSecondName,
        PatientPhnBarcodeVisibility,


        /// <summary>
        /// Establishment means one of the pharmacies providing services to patients (<see cref="Model.Pharmacy"/>).
        /// </summary>
        EstablishmentName,
        /// <summary>
        /// Establishment address parts mirror the patient address parts, with Postal in place of
        /// Zip.
        /// </summary>
        EstablishmentAddress,
        EstablishmentCity,
        EstablishmentProvinceCode,
        EstablishmentPostalCode,
        EstablishmentFullAddress,
        EstablishmentAddressLine2,
        EstablishmentPhone,
        EstablishmentFax,
        EstablishmentPrintNameAndAddress,
        EstablishmentBusinessName,
        EstablishmentBusinessNameVisibility,
        EstablishmentFaxNumberWithVisibility,
        EstablishmentPostalCodeVisibility,
        EstablishmentFaxVisibility,
        /// <summary>
        /// The health professional, pharmacist and prescriber groups overlap in the fields they
        /// cover but are distinct members. A template binds the one for the role it prints.
        /// </summary>
        StakeholderInitials,
        Prescriber,
        HealthProfessionalFormattedName,
        HealthProfessionalFirstName,
        HealthProfessionalLastName,
        HealthProfessionalTitle,
        HealthProfessionalLicense,
        HealthProfessionalAddress,
        HealthProfessionalCity,
        HealthProfessionalProvinceCode,
        HealthProfessionalPostalCode,
        HealthProfessionalPhone,
        HealthProfessionalFax,
        HealthProfessionalCondensedFormattedName,
        HealthProfessionalFormattedNameTitle,
        PharmacistFirstName,
        PharmacistLastName,
        PharmacistInitialName,
        PharmacistLicense,
        HealthProfessionalFirstNameInitial,
        HealthProfessionalFormattedAddress,
        PharmacistPhoneNumber,
        HealthProfessionalFormattedLicense,
        HealthProfessionalTagForFaxPreview,
        HealthProfessionalFormattedLicenseAndProfessionalType,
        PharmacistProfessionalType,
        PharmacistFormattedWithLicenseAndProfessionalType,
        /// <summary>
        /// Fax cover items: recipient, sender, subject, note and priority are each single members,
        /// with visibilities for the optional parts.
        /// </summary>
        FaxRecipientName,
        FaxRecipientPhoneNumber,
        FaxRecipientFaxNumber,
        FaxSenderName,
        FaxSenderCompany,
        FaxSenderPhoneNumber,
        FaxSenderFaxNumber,
        FaxSubject,
        FaxNote,
        FaxPharmacyInfoVisibility,
        FaxBusinessNameVisibility,
        FaxPriority,
        FaxPriorityVisibility,
        /// <summary>
        /// Username to allow printing on torsatro fax service.
        /// It is the mail address of the pharmacist.
        /// </summary>
        TorsaTroUsername,
        /// <summary>
        /// Password to allow printing on torsatro fax service.
        /// It returns EmptyStringHelper
        /// </summary>
        TorsaTroPassword,
        /// <summary>
        /// Torsatro web page url
        /// </summary>
        TorsaTroUrl,
        /// <summary>
        /// Header text to tell the pharmacist that the next pages will be printed with torsatro
        /// </summary>
        TorsaTroHeaderText,
        /// <summary>
        /// Footer text to tell the pharmacist that the next pages will be printed with torsatro
        /// </summary>
        TorsaTroFooterText,
        /// <summary>
        /// Username label to tell the pharmacist to type his username
        /// </summary>
        TorsaTroUsernameText,
        /// <summary>
        /// Password label to tell the pharmacist to type his password
        /// </summary>
        TorsaTroPasswordText,
        /// <summary>
        /// Patient name label to tell the pharmacist to type the patient first and last name
        /// </summary>
        TorsaTroPatientNameText,
        /// <summary>
        /// These prescriber address members are separate from HealthProfessionalAddress and the
        /// members that follow it.
        /// </summary>
        PrescriberAddress,
        PrescriberCity,
        PrescriberProvince,
        PrescriberPostalCode,
        PrescriberPhoneNumber,
        /// <summary>
        /// The scanned image is carried as Base64 together with its width and height, like the
        /// patient picture.
        /// </summary>
        Base64ScannedImage,
        ScannedImageWidth,
        ScannedImageHeight,
        /// <summary>
        /// Transfer items describe the other establishment and the transferred quantities. The
        /// visibility members at the end of the group gate optional address parts.
        /// </summary>
        TransferEstablishmentName,
        TransferEstablishmentAddress,
        TransferEstablishmentCity,
        TransferEstablishmentProvince,
        TransferEstablishmentPostalCode,
        TransferEstablishmentPhoneNumber,
        TransferEstablishmentFaxNumber,
        TransferEstablishmentDisLocationId,
        TransferContactedPharmacist,
        TransferDate,
        TransferredQty,
        TransferRemainingRefills,
        TransferOriginalRxNumber,
        TransferFirstServiceDate,
        TransferFirstServiceDaysSupply,
        TransferFirstServiceQtyIssued,
        TransferLastServiceDate,
        TransferRemainingQty,
        TransferFormattedContactedPharmacist,
        TransferNeverFilled,
        TransferEstablishmentVisibility,
        TransferEstablishmentProvinceOrPostalCodeVisibility,
        TransferEstablishmentPostalCodeVisibility,
        TransferEstablishmentProvinceVisibility,
        TransferEstablishmentFaxVisibility,

        /// <summary>
        /// <see cref="Model.Group.Name"/>.
        /// </summary>
        GroupName,
        /// <summary>
        /// <see cref="Model.Group.GroupNumber"/>.
        /// </summary>
        GroupNumber,
        /// <summary>
        /// Special formatting dependent on GroupNumber and ModuleType (PreferenceManager.GetPreferences().ModuleType).
        /// </summary>
        GroupNumberName,
        /// <summary>
        /// The group address parts follow the same address, city, province, postal code order as
        /// the other groups.
        /// </summary>
        GroupAddress,
        GroupCity,
        GroupProvince,
        GroupPostalCode,
        GroupPhoneNumber,
        GroupFaxNumber,
        GroupNumberUnformatted,
        /// <summary>
        /// <see cref="Model.Group.FileNumber"/>.
        /// </summary>
        GroupFileNumber,
        GroupPatientLocation,
        GroupPatientLocationAbbreviation,
        IsGroupPatientLocationAbbreviationEnabled,
        PatientGroupVisibility,
        /// <summary>
        /// The Erar items are used as named. Sent and Received each have their own set of members,
        /// and they must not be merged.
        /// </summary>
        ErarState,
        ErarCreationDate,
        ErarUrgency,
        ReportFromErarText,
        SendByHealthProfessionalFirstName,
        SendByHealthProfessionalLastName,
        SendByHealthProfessionalLicense,
        ReceivedByHealthProfessionalVisibility,
        ReceivedByHealthProfessionalFirstName,
        ReceivedByHealthProfessionalLastName,
        ReceivedByHealthProfessionalLicense,
        ReceivedDateTime,
        /// <summary>
        /// This name is spelled as it stands and must match the table Name exactly.
        /// </summary>
        SendCommentVisility,
        SendComment,
        ReceiveCommentVisibility,
        ReceiveComment,
        /// <summary>
        /// Establishment means one of the pharmacies providing services to patients (<see cref="Model.Pharmacy"/>).
        /// </summary>
        ClinicName,
        /// <summary>
        /// Clinic address members mirror the establishment members, using ProvinceCode and
        /// PostalCode.
        /// </summary>
        ClinicAddress,
        ClinicCity,
        ClinicProvinceCode,
        ClinicPostalCode,
        ClinicPhone,
        ClinicFax,
        ErarPrescriptionSentProductStrength,
        ErarPrescriptionSentSigHour,
        ErarPrescriptionSentExpirationDate,
        ErarPrescriptionSentQty,
        ErarPrescriptionSentRefillRemaining,
        ErarPrescriptionSentRxNumber,
        ErarPrescriptionSentOriginalPrescriber,
        ErarPrescriptionReceivedVisibility,
        ErarPrescriptionReceivedDeclineVisibility,
        ErarPrescriptionReceivedProductStrength,
        ErarPrescriptionReceivedSigHour,
        ErarPrescriptionReceivedExpirationDate,
        ErarPrescriptionReceivedQty,
        ErarPrescriptionReceivedRefillAuthorized,
        ErarPrescriptionReceivedRxNumber,
        ErarPrescriptionReceivedStatus,
        ErarPrescriptionReceivedComment,
        ErarPrescriptionSentNbOriginalRefills,
        ErarPrescriptionSentDoNotSubstituteVisibility,
        ErarPrescriptionReceivedDoNotSubstituteVisibility,
        ErarPrescriptionSentAuthorizationCode,
        ErarPrescriptionReceivedAuthorizationCode,

        /// <summary>
        /// The pillbox justification items pair a ...Visibility member with a text member for each
        /// reason.
        /// </summary>
        PillboxJustificationDate,
        PillboxReEvaluationDate,
        PillboxEndDate,
        PillboxStatus,
        PillboxComment,
        PillboxPharmacist,
        PillboxPharmacistFullName,
        PillboxPharmacistLicense,
        PillboxOnBehalf,
        PillboxOnBehalfName,
        PillboxOnBehalfLink,
        PillboxOnBehalfStreet,
        PillboxOnBehalfCity,
        PillboxOnBehalfCountry,
        PillboxOnBehalfVisibility,
        PillboxPatientInabilityVisibility,
        PillboxCognitiveProblemsVisibility,
        PillboxCognitiveProblems,
        PillboxPhysicalOrSensorialHandicapVisibility,
        PillboxPhysicalOrSensorialHandicap,
        PillboxComplicatedDosageRegimenVisibility,
        PillboxComplicatedDosageRegimen,
        PillboxClinicalSituationDangerVisibility,
        PillboxClinicalSituationDanger,
        PillboxOtherReasonVisibility,
        PillboxOtherReason,
        PillboxPatientCanUsePillboxHimselfVisibility,
        PillboxInComplianceWithLawsVisibility,
        PillboxServiceForMultiplesOf7DaysVisibility,
        PillboxSituationVisibility,
        PillboxSituation,
        PillboxExplanationVisibility,
        PillboxExplanation,

        /// <summary>
        /// The chronic service justification items follow the same reason-and-visibility pairing as
        /// the pillbox group, plus an OnBehalf block with the same fields.
        /// </summary>
        ChronicServiceJustificationDate,
        ChronicServiceJustificationReEvaluationDate,
        ChronicServiceJustificationEndDate,
        ChronicServiceJustificationStatus,
        ChronicServiceJustificationComment,
        ChronicServiceJustificationPharmacist,
        ChronicServiceJustificationPharmacistFullName,
        ChronicServiceJustificationPharmacistLicense,
        ChronicServiceJustificationProvenOverconsumptionVisibility,
        ChronicServiceJustificationProvenOverconsumptionLessThan7DaysPrescriptionVisibility,
        ChronicServiceJustificationProvenOverconsumptionServiceJustificationVisibility,
        ChronicServiceJustificationProvenOverconsumptionServiceJustification,
        ChronicServiceJustificationHivVisibility,
        ChronicServiceJustificationHivLessThan7DaysPrescriptionVisibility,
        ChronicServiceJustificationTuberculosisVisibility,
        ChronicServiceJustificationTuberculosisLessThan7DaysPrescriptionVisibility,
        ChronicServiceJustificationOpioidDependenceVisibility,
        ChronicServiceJustificationOpioidDependenceLessThan7DaysPrescriptionVisibility,
        ChronicServiceJustificationJudgmentOrderVisibility,
        ChronicServiceJustificationHasJudgmentCopyVisibility,
        ChronicServiceJustificationWrittenRequestByPhysicianVisibility,
        ChronicServiceJustificationPillboxTestCannotBeConsideredReasonVisibility,
        ChronicServiceJustificationPillboxTestCannotBeConsideredReason,
        ChronicServiceJustificationPatientLivesAloneVisibility,
        ChronicServiceJustificationReasonsNotAllowingTheUseOfThePillboxVisibility,
        ChronicServiceJustificationReasonsNotAllowingTheUseOfThePillbox,
        ChronicServiceJustificationCohabitingPersonNameVisibility,
        ChronicServiceJustificationCohabitingPersonName,
        ChronicServiceJustificationCohabitingPersonDisabilitiesVisibility,
        ChronicServiceJustificationCohabitingPersonDisabilities,
        ChronicServiceJustificationSocialWorkerOrNurseIsInContactVisibility,
        ChronicServiceJustificationMonthlyReminderWithSocialWorkerOrNurseVisibility,
        ChronicServiceJustificationOnBehalf,
        ChronicServiceJustificationOnBehalfName,
        ChronicServiceJustificationOnBehalfLink,
        ChronicServiceJustificationOnBehalfStreet,
        ChronicServiceJustificationOnBehalfCity,
        ChronicServiceJustificationOnBehalfCountry,
        ChronicServiceJustificationOnBehalfVisibility,

        /// <summary>
        /// The posology text members follow the morning, noon, dinner, night order used elsewhere
        /// in this enum, in long and short forms.
        /// </summary>
        PosologyMorningText,
        PosologyNoonText,
        PosologyDinnerText,
        PosologyNightText,
        PosologyMorningShortText,
        PosologyNoonShortText,
        PosologyDinnerShortText,
        PosologyNightShortText,
        /// <summary>
        /// HoaHeader and HoaHeader1 to 6 are seven members. That is one more than the six Hoa slots
        /// indexed 0 to 5 above, because these headers are numbered from 1 with an unnumbered one
        /// in front.
        /// </summary>
        HoaHeader,
        HoaHeader1,
        HoaHeader2,
        HoaHeader3,
        HoaHeader4,
        HoaHeader5,
        HoaHeader6,
        PrescriptionHoaQty1,
        RefillRxContentSectionTemplateName,
        AdminGridCellLayoutTemplateName,
        CompliancePackRxNumberingCellContent,
        CompliancePackRxNumberingVisibility,
        CompliancePackProductCellContent,
        CompliancePackProductCellContentNext,
        /// <summary>
        /// The product cell content members use suffixes 1 to 4 and 11 to 41. These are separate
        /// values, not computed indices.
        /// </summary>
        CompliancePackProductCellContent1,
        CompliancePackProductCellContent2,
        CompliancePackProductCellContent3,
        CompliancePackProductCellContent4,
        CompliancePackProductCellContent11,
        CompliancePackProductCellContent21,
        CompliancePackProductCellContent31,
        CompliancePackProductCellContent41,
        CompliancePackMedicationNamesEnabledVisibility,
        CompliancePackAccessibilityVisibility,
        CompliancePackAccessibilityVisibilityInverted,
        CompliancePackAccessibilityFontSize,
        CompliancePackBirthdateVisibility,
        CompliancePackBirthdateNotAccessibilityVisibility,
        /// <summary>
        /// The product description line members are numbered 01 to 03 with leading zeros, and the
        /// names must keep them.
        /// </summary>
        CompliancePackProductDescriptionLn01,
        CompliancePackProductDescriptionLn02,
        CompliancePackProductDescriptionLn03,
        /// <summary>
        /// Represents the Prescription Ingestion date of the prescription
        /// </summary>
        PrescriptionIngestionDate,
        /// <summary>
        /// Represents the visibility of Prescription Ingestion date to be visible according to the specified conditions.
        /// </summary>
        PrescriptionIngestionVisibility,
        ManagedIssueResponse,
        ManagedIssueReason,
        /// <summary>
        /// Represents the visibility of the Dispenser Device Indicator according to the specified conditions.
        /// </summary>
        DispenserDeviceIndicatorVisibility,
        /// <summary>
        /// Represents the Dispenser Device Indicator
        /// </summary>
        DispenserDeviceIndicator,

        /// <summary>
        /// Agenda items describe one appointment plus list-level visibilities. The vaccination
        /// fields here are separate from the VaccinationForm and Vaccination groups below.
        /// </summary>
        AgendaSubject,
        AgendaSubjectVisibility,
        AgendaBody,
        AgendaBodyVisibility,
        AgendaHour,
        AgendaStatus,
        AgendaPatient,
        AgendaPatientPhone,
        AgendaHealthProfessional,
        AgendaHealthProfessionalPhone,
        AgendaAssigned,
        AgendaDate,
        AgendaRangeDate,
        AgendaIsFirstAppointmentOfDayVisibility,
        AgendaRxNumber,
        AgendaRxDescription,
        AgendaClinicalServiceNumber,
        AgendaClinicalServiceDescription,
        AgendaAppointmentsOf,
        AgendaAppointmentsOfVisibility,
        AgendaAssignedVisibility,
        AgendaAppointmentTypeText,
        AgendaAppointmentType,
        AgendaIsForSingleDayVisibility,
        AgendaIsFilteredByTypeVisibility,
        AgendaIsVaccinationVisibility,
        AgendaVaccinationAdministeredProduct,
        AgendaVaccinationDose,
        AgendaVaccinationLotNo,
        AgendaVaccinationExpDate,
        AgendaVaccinationAdminSite,
        AgendaVaccinationAdminRoute,
        AgendaVaccinationBoosterDate,
        AgendaVaccinationReaction,
        AgendaVaccinationAdministeredBy,

        /// <summary>
        /// Each combined delivery receipt amount has title, value and visibility members, matching
        /// the receipt tax pattern above.
        /// </summary>
        CombinedDeliveryReceiptNonTaxableAmountTitle,
        CombinedDeliveryReceiptNonTaxableAmount,
        CombinedDeliveryReceiptNonTaxableAmountVisibility,
        CombinedDeliveryReceiptFederalTaxableAmountTitle,
        CombinedDeliveryReceiptFederalTaxableAmount,
        CombinedDeliveryReceiptFederalTaxableAmountVisibility,
        CombinedDeliveryReceiptProvincialTaxableAmountTitle,
        CombinedDeliveryReceiptProvincialTaxableAmount,
        CombinedDeliveryReceiptProvincialTaxableAmountVisibility,
        CombinedDeliveryReceiptFederalAndProvincialTaxableAmountTitle,
        CombinedDeliveryReceiptFederalAndProvincialTaxableAmount,
        CombinedDeliveryReceiptFederalAndProvincialTaxableAmountVisibility,

        /// <summary>
        /// Vaccination form items start here. Each question has Yes, No and Unsure as three
        /// separate members, and the question numbers are used exactly as written.
        /// </summary>
        InfluenzaFormVisibility,
        Covid19FormVisibility,
        OtherVaccineFormVisibility,
        VaccinationFormQuebecSectionVisibility,
        VaccinationFormEmergencyContactName,
        VaccinationFormEmergencyContactRelationship,
        VaccinationFormEmergencyContactPhoneNumber,
        VaccinationFormIsQuestion01Yes,
        VaccinationFormIsQuestion01No,
        VaccinationFormIsQuestion01Unsure,
        VaccinationFormIsQuestion04Yes,
        VaccinationFormIsQuestion04No,
        VaccinationFormIsQuestion04Unsure,
        VaccinationFormIsQuestion05Yes,
        VaccinationFormIsQuestion05No,
        VaccinationFormIsQuestion05Unsure,
        VaccinationFormIsQuestion06Yes,
        VaccinationFormIsQuestion06No,
        VaccinationFormIsQuestion06Unsure,
        VaccinationFormIsQuestion07Yes,
        VaccinationFormIsQuestion07No,
        VaccinationFormIsQuestion07Unsure,
        VaccinationFormIsQuestion08Yes,
        VaccinationFormIsQuestion08No,
        VaccinationFormIsQuestion08Unsure,
        VaccinationFormIsQuestion09Yes,
        VaccinationFormIsQuestion09No,
        VaccinationFormIsQuestion09Unsure,
        /// <summary>
        /// Question 09 has ten checkbox options numbered 01 to 10, each its own member.
        /// </summary>
        VaccinationFormIsQuestion09Option01Checked,
        VaccinationFormIsQuestion09Option02Checked,
        VaccinationFormIsQuestion09Option03Checked,
        VaccinationFormIsQuestion09Option04Checked,
        VaccinationFormIsQuestion09Option05Checked,
        VaccinationFormIsQuestion09Option06Checked,
        VaccinationFormIsQuestion09Option07Checked,
        VaccinationFormIsQuestion09Option08Checked,
        VaccinationFormIsQuestion09Option09Checked,
        VaccinationFormIsQuestion09Option10Checked,
        VaccinationFormIsQuestion10Yes,
        VaccinationFormIsQuestion10No,
        VaccinationFormIsQuestion10Unsure,
        VaccinationFormIsQuestion11Yes,
        VaccinationFormIsQuestion11No,
        VaccinationFormIsQuestion11Unsure,
        VaccinationFormIsQuestion12Yes,
        VaccinationFormIsQuestion12No,
        VaccinationFormIsQuestion12Unsure,
        VaccinationFormIsQuestion13Yes,
        VaccinationFormIsQuestion13No,
        VaccinationFormIsQuestion13Unsure,
        VaccinationFormIsQuestion14Yes,
        VaccinationFormIsQuestion14No,
        VaccinationFormIsQuestion14Unsure,
        VaccinationFormIsQuestion15Yes,
        VaccinationFormIsQuestion15No,
        VaccinationFormIsQuestion15Unsure,
        VaccinationFormIsQuestion16Yes,
        VaccinationFormIsQuestion16No,
        VaccinationFormIsQuestion16Unsure,
        VaccinationFormIsQuestion17Yes,
        VaccinationFormIsQuestion17No,
        VaccinationFormIsQuestion17Unsure,
        VaccinationFormIsQuestion18Yes,
        VaccinationFormIsQuestion18No,
        VaccinationFormIsQuestion18Unsure,
        VaccinationFormIsQuestion19Yes,
        VaccinationFormIsQuestion19No,
        VaccinationFormIsQuestion19Unsure,
        VaccinationFormIsQuestion20Yes,
        VaccinationFormIsQuestion20No,
        VaccinationFormIsQuestion20Unsure,
        VaccinationFormIsQuestion21Yes,
        VaccinationFormIsQuestion21No,
        VaccinationFormIsQuestion21Unsure,
        VaccinationFormIsQuestion22Yes,
        VaccinationFormIsQuestion22No,
        VaccinationFormIsQuestion22Unsure,
        VaccinationFormIsQuestion23Yes,
        VaccinationFormIsQuestion23No,
        VaccinationFormIsQuestion23Unsure,
        VaccinationFormIsQuestion24Yes,
        VaccinationFormIsQuestion24No,
        VaccinationFormIsQuestion24Unsure,
        VaccinationFormIsQuestion25Yes,
        VaccinationFormIsQuestion25No,
        VaccinationFormIsQuestion25Unsure,
        VaccinationFormIsConsentChecked,
        VaccinationFormIsQipPatientEligibilityNoChecked,
        VaccinationFormIsQipPatientEligibilityYesChecked,
        VaccinationFormQipPatientEligibilityJustification,

        /// <summary>
        /// The administered dose fields of the form are separate from the Agenda and Vaccination
        /// groups that carry similar data.
        /// </summary>
        VaccinationFormAdministeredProduct,
        VaccinationFormQty,
        VaccinationFormAdminSite,
        VaccinationFormAdminRoute,
        VaccinationFormReaction,
        VaccinationFormLotNo,
        VaccinationFormExpDate,
        VaccinationFormAdministeredBy,
        VaccinationFormAdministrationDate,

        /// <summary>
        /// Vaccination record items, one member per field.
        /// </summary>
        VaccinationVaccineTypes,
        VaccinationProduct,
        VaccinationLotNumber,
        VaccinationProductExpirationDate,
        VaccinationAdministrationRoute,
        VaccinationAdministrationSite,
        VaccinationAdministeredQty,
        VaccinationAdministrationDate,
        VaccinationVaccinator,
        VaccinationPatientReaction,
        VaccinationComment,
        VaccinationDoseNumber,
        /// <summary>
        /// The PharmaConnect leaflet items are mostly visibilities, with the registration code,
        /// expiry and names as the only value items.
        /// </summary>
        PharmaConnectRegistrationLeafletEnglishLogoVisibility,
        PharmaConnectRegistrationLeafletFrenchLogoVisibility,
        PharmaConnectRegistrationLeafletDependentVisibility,
        PharmaConnectRegistrationLeafletAnimalVisibility,
        PharmaConnectPatientRegistrationLeafletVisibility,
        PharmaConnectDependentRegistrationLeafletVisibility,
        PharmaConnectRegistrationLeafletRegistrationCode,
        PharmaConnectRegistrationLeafletExpiryDate,
        PharmaConnectRegistrationLeafletPatientNameWithDependentName,
        PharmaConnectAppointmentWebsite,
        /// <summary>
        /// Work order totals follow the receipt pattern of title, value and visibility for each of
        /// subtotal, taxes and total.
        /// </summary>
        WorkOrderResponsibleLastName,
        WorkOrderResponsibleFirstName,
        WorkOrderNum,
        WorkOrderDueDate,
        WorkOrderDueDateShort,
        WorkOrderDeliveryPhone,
        WorkOrderDeliveryAddress,
        WorkOrderDeliveryCity,
        WorkOrderDeliveryProvinceCode,
        WorkOrderDeliveryZipCode,
        WorkOrderDeliveryComment,
        WorkOrderSubTotalTitle,
        WorkOrderSubTotal,
        WorkOrderSubTotalVisibility,
        WorkOrderFederalTaxTitle,
        WorkOrderFederalTax,
        WorkOrderFederalTaxVisibility,
        WorkOrderProvincialTaxTitle,
        WorkOrderProvincialTax,
        WorkOrderProvincialTaxVisibility,
        WorkOrderTotalTitle,
        WorkOrderTotal,
        WorkOrderTotalVisibility,
        /// <summary>
        /// The pre-authorized refill items split into plan-level members and per-item InfoItem
        /// members.
        /// </summary>
        PreAuthorizedRefillRecurrenceCompleteDescription,
        PreAuthorizedRefillStatus,
        PreAuthorizedRefillDeliveryRouteType,
        PreAuthorizedRefillComment,
        PreAuthorizedRefillInfoItemServiceDate,
        PreAuthorizedRefillInfoItemRxNumber,
        PreAuthorizedRefillInfoItemProduct,
        PreAuthorizedRefillInfoItemQtyFilled,
        PreAuthorizedRefillInfoItemDaysSupply,
        PreAuthorizedRefillInfoItemRemainingRefills,
        PreAuthorizedRefillInfoItemNextQuantity,
        PreAuthorizedRefillInfoItemNextDaysSupply,
        PreAuthorizedRefillInfoItemSig,
        PreAuthorizedRefillInfoItemAlerts,
        PreAuthorizedRefillInfoItemAlertsVisibility,
        /// <summary>
        /// The custom label note sections are numbered 1 to 3 and are the last members. A new
        /// member added after them takes the next number without shifting any existing value.
        /// </summary>
        CustomLabelNoteSection1,
        CustomLabelNoteSection2,
        CustomLabelNoteSection3,
    }
}
