namespace Pharmacy.DataContract.Printing.Enum
{
    using Infrastructure.DataContract.Attributes;
    using Pharmacy.DataContract.Ressource.Printing;

    /// <summary>
    /// Enumeration that contains all printing template tags.
    /// </summary>
    [EnumResource(typeof(PrintingTemplate))]
    public enum PrintingTemplateTag
    {
        /// <summary>
        /// No member sets a value, so each one takes its position in declaration order, starting at
        /// 0 here. That also makes this member the default value of the enum: an unset field, a
        /// fresh array slot or a default(PrintingTemplateTag) reads as AddressText, not as an
        /// error.
        /// </summary>
        AddressText,

        AgentText,

        ClassText,

        /// <summary>
        /// Single punctuation marks such as colon, hyphen, ellipsis and parenthesis are keys too,
        /// so the resource can give them per language instead of templates hard-coding them.
        /// </summary>
        ColonText,

        CostText,

        CounseledText,

        DateHourText,

        DateText,

        /// <summary>
        /// The day text.
        /// </summary>
        DayText,

        DeclinedText,

        EllipsisText,

        EmailText,

        /// <summary>
        /// The member name is the text the resource lookup is matched against. Keep this spelling
        /// unless the matching resource entry is renamed in the same change, or the lookup stops
        /// finding its wording.
        /// </summary>
        FaxAbreviationText,

        /// <summary>
        /// The fee text.
        /// </summary>
        FeeText,

        FemaleGenderAbbreviationText,

        FromText,

        /// <summary>
        /// Hours, Period and Pharmacist drop the Text suffix most keys carry. Other code names the
        /// member as written, so leave the bare form rather than adding the suffix.
        /// </summary>
        Hours,

        HyphenText,

        /// <summary>
        /// The keep receipt for tax text.
        /// </summary>
        KeepReceiptForTaxText,

        MaleGenderAbbreviationText,

        MarkupText,

        MedicationRecordText,

        MedicationReportText,

        NameText,

        NarcoticsText,

        NoteText,

        /// <summary>
        /// NoteText and NotesText are separate members with separate numbers. Each needs its own
        /// resource entry even if the printed wording ends up the same.
        /// </summary>
        NotesText,

        OfText,

        OfficialPrescriptionReceiptText,

        /// <summary>
        /// The original abreviation text.
        /// </summary>
        OriginalAbreviationText,

        /// <summary>
        /// The period.
        /// </summary>
        Period,

        /// <summary>
        /// Pharmacist.
        /// </summary>
        Pharmacist,

        PharmacistFeeAbreviationText,

        /// <summary>
        /// The pharmacist fee text.
        /// </summary>
        PharmacistFeeText,

        PhoneAbreviationText,

        PhoneText,

        /// <summary>
        /// The printed on.
        /// </summary>
        PrintedOnText,

        /// <summary>
        /// The printed on no colon.
        /// </summary>
        PrintedOnNoColonText,

        ProductText,

        ReasonText,

        SignatureText,

        SignedText,

        StartDateText,

        EndOnText,

        ThankYouText,

        /// <summary>
        /// The to be determined text.
        /// </summary>
        ToBeDeterminedText,

        ToText,

        /// <summary>
        /// The total text.
        /// </summary>
        TotalText,

        UpchargeText,
        /// <summary>
        /// Members are not kept in alphabetical order. Because numbers follow position, sorting or
        /// regrouping the list would change the number behind most members.
        /// </summary>
        UpdatedOnText,

        VerbalText,

        YearsText,

        /// <summary>
        /// The your price text.
        /// </summary>
        YourPriceText,

        KeepOutReachChildrenText,

        BeneficiarySignatureText,

        ParenthesisText,

        PatientAddressText,

        PickupText,

        DeliveryText,

        /// <summary>
        /// The delivery full text.
        /// </summary>
        DeliveryFullText,

        /// <summary>
        /// The receipt text.
        /// </summary>
        ReceiptText,

        OriginalReceiptText,

        OfficialReceiptText,

        /// <summary>
        /// The official receipt to patient account text.
        /// </summary>
        OfficialReceiptToPatientAccountText,

        /// <summary>
        /// The receipt total cost text.
        /// </summary>
        ReceiptTotalCostText,

        /// <summary>
        /// The receipt sub total cost text.
        /// </summary>
        ReceiptSubTotalCostText,

        /// <summary>
        /// The receipt total federal tax text.
        /// </summary>
        ReceiptTotalFederalTaxText,

        /// <summary>
        /// The receipt total provincial tax text.
        /// </summary>
        ReceiptTotalProvincialTaxText,

        /// <summary>
        /// The receipt taxable federal text.
        /// </summary>
        ReceiptTaxableFederalText,

        /// <summary>
        /// The receipt taxable provincial text.
        /// </summary>
        ReceiptTaxableProvincialText,

        /// <summary>
        /// The receipt taxable.
        /// </summary>
        ReceiptTaxableText,

        /// <summary>
        /// The receipt charged to patient account text.
        /// </summary>
        ReceiptChargedToPatientAccountText,

        IncludedCompliancePackFeeText,

        ReceiptTotalCostLastPageText,

        PrescriptionSurplusNotCoveredText,

        ContributionText,

        /// <summary>
        /// The receipt RGAM price text.
        /// </summary>
        ReceiptRgamPriceText,

        /// <summary>
        /// The receipt drug cost text.
        /// </summary>
        ReceiptDrugCostText,

        /// <summary>
        /// The receipt wholesaler cost text.
        /// </summary>
        ReceiptWholesalerCostText,

        /// <summary>
        /// The receipt total cost full text.
        /// </summary>
        ReceiptTotalCostFullText,

        /// <summary>
        /// The receipt professional fee text.
        /// </summary>
        ReceiptProfessionalFeeText,

        /// <summary>
        /// The receipt number of RX text.
        /// </summary>
        ReceiptNumberOfRxText,

        /// <summary>
        /// The receipt disclaimer text.
        /// </summary>
        ReceiptDisclaimerText,

        /// <summary>
        /// The official tax receipt text.
        /// </summary>
        OfficialTaxReceiptText,

        /// <summary>
        /// The official tax receipt to patient account text.
        /// </summary>
        OfficialTaxReceiptToPatientAccountText,

        /// <summary>
        /// The delivery tax receipt text.
        /// </summary>
        DeliveryTaxReceiptText,

        /// <summary>
        /// The tax text.
        /// </summary>
        TaxText,

        /// <summary>
        /// The taxable amount text.
        /// </summary>
        TaxableAmountText,

        /// <summary>
        /// The report and transfer groups below each hold their own header, disclaimer and footer
        /// keys. A template that prints a whole section must use the keys of one group together.
        /// </summary>
        ReportDateTimePrintedText,

        PrintedToText,

        DisclaimerText,

        ReferenceReportTitleText,

        ReferenceReportDisclaimerTopText,

        ReferenceReportDisclaimerBottomText,

        ConfidentialFaxTransmissionText,

        /// <summary>
        /// Matched to its resource entry by exact name, including the casing inside it. A rename
        /// has to be carried into the resource in the same change.
        /// </summary>
        ReferenceReportDisclaimerBottomeRxDataText,

        ReferenceReportTitleeRxDataText,

        /// <summary>
        /// The page text.
        /// </summary>
        PageText,

        NoResultsToDisplayText,

        PosologyMorningText,

        /// <summary>
        /// The Short variants sit right after their full-length partners. Moving one apart from its
        /// pair does not break the lookup, but it does renumber everything that follows.
        /// </summary>
        PosologyMorningShortTextInternal,

        PosologyNoonText,

        PosologyNoonShortTextInternal,

        PosologyDinnerText,

        PosologyDinnerShortTextInternal,

        PosologyNightText,

        PosologyNightShortTextInternal,

        DispillUnusedText,

        PillboxStartDateText,

        /// <summary>
        /// Numbered keys such as Text1 and Text2 are separate entries. Templates choose them by
        /// member, not by building the name from a number.
        /// </summary>
        PosologyAdditionalText1,

        PosologyAdditionalText2,

        PocketListTitleText,

        PatientPhnText,

        PatientBirthDateText,

        PatientGenderText,

        PatientAgeText,

        PatientHeightText,

        PatientWeightText,

        PatientAllergiesText,

        PatientMedicalConditionsText,

        PatientLifestyleText,

        PatientIntolerancesText,

        PatientResidenceText,

        PatientFileAbbrevText,

        PatientClinicalInformationText,

        PatientThirdPartyText,

        PatientIneffectiveProductsText,

        PatientNoKnownIneffectiveProductsText,

        PatientProductsOrClassesToAvoidText,

        PatientNoKnownProductsOrClassesToAvoidText,

        PatientAdverseReactionText,

        PatientNoKnownAdverseReactionText,

        PatientNoKnownAllergiesText,

        PatientNoKnownIntolerancesText,

        PatientNoKnownMedicalConditionsText,

        PatientCrClText,

        PatientText,

        PatientAbreviationText,

        PatientProductsToAvoidText,

        PatientClassesToAvoidText,

        PatientWithoutInsuranceText,

        PatientSnapCapText,

        PatientNoKnownInsuranceText,

        PatientSupportProgramNumberText,

        /// <summary>
        /// The over the counter medication text.
        /// </summary>
        OverTheCounterMedicationText,

        OTCText,

        PrescriptionRxNumberText,

        PrescriptionRxNumberHashKeyText,

        PrescriptionTxNumberText,

        PrescriptionTxNumberHashKeyText,

        PrescriptionQtyIssuedText,

        PrescriptionFillQtyText,

        PrescriptionNextQtyIssuedText,

        PrescriptionPrescriberText,

        PrescriptionSellingCostText,

        PrescriptionInsuranceCostText,

        PrescriptionDeductibleText,

        PrescriptionCoInsuranceText,

        PrescriptionTotalCostText,

        PrescriptionInsuranceReferenceText,

        PrescriptionUncoveredByInsuranceText,

        PrescriptionServedText,

        PrescriptionNotServedText,

        /// <summary>
        /// The prescription throw away text.
        /// </summary>
        PrescriptionThrowAwayText,

        /// <summary>
        /// The prescription expiry information text.
        /// </summary>
        PrescriptionExpiryInformationText,

        PrescriptionServiceText,

        PrescriptionServiceDateText,

        PrescriptionServiceDate2Text,

        PrescriptionServiceFilledByText,

        PrescriptionTpAuthCodeText,

        PrescriptionProductIdentifierText,

        PrescriptionMedicationBrandNameText,

        PrescriptionMedicationDescriptionText,

        PrescriptionDrugTradeNameText,

        PrescriptionDrugStrengthText,

        PrescriptionDrugFormText,

        PrescriptionDrugChemicalNameText,

        PrescriptionSigText,

        PrescriptionPosologyText,

        PrescriptionWrittenDateText,

        PrescriptionRecordedDateText,

        PrescriptionLastFillDateText,

        PrescriptionQtyText,

        /// <summary>
        /// Single-letter and short upper-case members such as Q, HR, ND, NAR, CTR, PRN and REF are
        /// resource keys like any other. Their printed wording is whatever the resource holds for
        /// that name.
        /// </summary>
        Q,

        PrescriptionQtyPrescribedText,

        PrescriptionQtyPrescribedPrevText,

        PrescriptionRefillRemainingText,

        /// <summary>
        /// The prescription refill abbreviation text.
        /// </summary>
        PrescriptionRefillAbbreviationText,

        PrescriptionQtyRemainingText,

        PrescriptionExpDateText,

        PrescriptionExpirationDateText,

        PrescriptionStopDateText,

        PrescriptionRenewText,

        PrescriptionStopText,

        PrescriptionModifyRxText,

        /// <summary>
        /// The prescription refills authentification text.
        /// </summary>
        PrescriptionRefillsAuthText,

        /// <summary>
        /// The prescription max qty fill text.
        /// </summary>
        PrescriptionMaxQtyFillText,

        PrescriptionMedicationText,

        PrescriptionProductText,

        PrescriptionProductDinText,

        /// <summary>
        /// The prescription attribute text.
        /// </summary>
        PrescriptionAttributeText,

        PrescriptionRxStatusText,

        PrescriptionHoaText,

        PrescriptionDaysSupplyText,

        PrescriptionDaysSupplyShortText,

        PrescriptionNextDaysSupplyText,

        PrescriptionNumberOfRefillsText,

        /// <summary>
        /// The prescription over the counter text.
        /// </summary>
        PrescriptionOverTheCounterText,

        PrescriptionNonRenewableText,

        PrescriptionNonRenewableAbbrevText,

        /// <summary>
        /// The prescription attribute FV abbrev text.
        /// </summary>
        PrescriptionAttributeFVAbbrevText,

        /// <summary>
        /// The prescription attribute FW abbrev text.
        /// </summary>
        PrescriptionAttributeFWAbbrevText,

        /// <summary>
        /// The prescription attribute NV abbrev text.
        /// </summary>
        PrescriptionAttributeNVAbbrevText,

        /// <summary>
        /// The prescription attribute NW abbrev text.
        /// </summary>
        PrescriptionAttributeNWAbbrevText,

        /// <summary>
        /// The prescription attribute OT abbrev text.
        /// </summary>
        PrescriptionAttributeOTAbbrevText,

        /// <summary>
        /// The prescription attribute RE abbrev text.
        /// </summary>
        PrescriptionAttributeREAbbrevText,

        /// <summary>
        /// The prescription attribute RV abbrev text.
        /// </summary>
        PrescriptionAttributeRVAbbrevText,

        /// <summary>
        /// The prescription attribute RW abbrev text.
        /// </summary>
        PrescriptionAttributeRWAbbrevText,

        /// <summary>
        /// The prescription insurer text.
        /// </summary>
        PrescriptionInsurerText,

        /// <summary>
        /// The prescription qty remaining short text.
        /// </summary>
        PrescriptionQtyRemainingShortText,

        PrescriptionQtyRemainingBeforeTransferShortText,

        PrescriptionRemainingUntilDateText,

        /// <summary>
        /// The prescription refill prescribed text.
        /// </summary>
        PrescriptionRefillPrescribedText,

        /// <summary>
        /// The prescription date RX served text.
        /// </summary>
        PrescriptionDateRxServedText,

        /// <summary>
        /// The prescription date RX written on text.
        /// </summary>
        PrescriptionDateRxWrittenOnText,

        /// <summary>
        /// The prescription date RX expires text.
        /// </summary>
        PrescriptionDateRxExpiresText,

        /// <summary>
        /// The prescription refill remaining B text.
        /// </summary>
        PrescriptionRefillRemainingBText,

        /// <summary>
        /// The prescription new RX text.
        /// </summary>
        PrescriptionNewRxText,

        /// <summary>
        /// The prescription deferred RX text.
        /// </summary>
        PrescriptionDeferredRxText,

        /// <summary>
        /// The prescription stopped RX text.
        /// </summary>
        PrescriptionStoppedRxText,

        /// <summary>
        /// The prescription stopped text.
        /// </summary>
        PrescriptionStoppedText,

        /// <summary>
        /// The prescription antibiotic.
        /// </summary>
        PrescriptionAntibioticText,

        /// <summary>
        /// The prescription anticoagulant.
        /// </summary>
        PrescriptionAnticoagulantText,

        /// <summary>
        /// The prescription corticosteroid.
        /// </summary>
        PrescriptionCorticosteroidText,

        /// <summary>
        /// The prescription no substitution.
        /// </summary>
        PrescriptionNoSubstitutionText,

        /// <summary>
        /// The prescription RX date text.
        /// </summary>
        PrescriptionRxDateText,

        /// <summary>
        /// The prescription local RX text.
        /// </summary>
        PrescriptionLocalRxText,

        /// <summary>
        /// The prescription pin RX text.
        /// </summary>
        PrescriptionPinRxText,

        /// <summary>
        /// The prescription refills text.
        /// </summary>
        PrescriptionRefillsText,

        /// <summary>
        /// The prescription refill until text.
        /// </summary>
        PrescriptionRefillUntilText,

        /// <summary>
        /// The prescription total prescribed qty text.
        /// </summary>
        PrescriptionTotalPrescribedQtyText,

        /// <summary>
        /// The prescription min refill text.
        /// </summary>
        PrescriptionMinRefillText,

        /// <summary>
        /// The prescription total days supply text.
        /// </summary>
        PrescriptionTotalDaysSupplyText,

        /// <summary>
        /// The prescription route text.
        /// </summary>
        PrescriptionRouteText,

        PrescriptionSnapCapText,

        /// <summary>
        /// The prescription period text.
        /// </summary>
        PrescriptionPeriodText,

        /// <summary>
        /// The prescription cum res text.
        /// </summary>
        PrescriptionCumResText,

        /// <summary>
        /// The prescription list text.
        /// </summary>
        PrescriptionListText,

        /// <summary>
        /// The prescription list regular text.
        /// </summary>
        PrescriptionListRegularText,

        /// <summary>
        /// The prescription list deferred text.
        /// </summary>
        PrescriptionListDeferredText,

        /// <summary>
        /// The prescription list reference text.
        /// </summary>
        PrescriptionListReferenceText,

        /// <summary>
        /// The prescription list otc text.
        /// </summary>
        PrescriptionListOtcText,

        /// <summary>
        /// The prescription refill authorization text.
        /// </summary>
        PrescriptionRefillAuthorizationText,

        /// <summary>
        /// The prescription stop refill text.
        /// </summary>
        PrescriptionStopRefillText,

        /// <summary>
        /// The prescription qty total abv text.
        /// </summary>
        PrescriptionQtyTotalAbvText,

        /// <summary>
        /// The prescription fraction text.
        /// </summary>
        PrescriptionFractionText,

        /// <summary>
        /// The prescription renew abv text.
        /// </summary>
        PrescriptionRenewAbvText,

        /// <summary>
        /// The prescription qty prescribed abv text.
        /// </summary>
        PrescriptionQtyPrescribedAbvText,

        /// <summary>
        /// The prescription interval text.
        /// </summary>
        PrescriptionIntervalText,

        /// <summary>
        /// The prescription quantity text.
        /// </summary>
        PrescriptionQuantityText,

        /// <summary>
        /// The prescription refills until text.
        /// </summary>
        PrescriptionRefillsUntilText,

        /// <summary>
        /// The prescription dosage instruction text.
        /// </summary>
        PrescriptionDosageInstructionText,

        /// <summary>
        /// The prescription rx expiration text.
        /// </summary>
        PrescriptionRxExpirationText,

        /// <summary>
        /// The prescription special program.
        /// </summary>
        PrescriptionSpecialProgramText,

        /// <summary>
        /// The prescription from text.
        /// </summary>
        PrescriptionFromText,

        /// <summary>
        /// The prescription to text.
        /// </summary>
        PrescriptionToText,

        /// <summary>
        /// The total amount text.
        /// </summary>
        TotalAmountText,

        /// <summary>
        /// The not an official receipt text.
        /// </summary>
        NotAnOfficialReceiptText,

        /// <summary>
        /// The disp text.
        /// </summary>
        DispText,

        /// <summary>
        /// The disp colon text.
        /// </summary>
        DispColonText,

        /// <summary>
        /// The rep text.
        /// </summary>
        RepText,

        AutText,

        AccCText,

        AACText,

        /// <summary>
        /// Price and payment labels like this one are distinct keys from the receipt tax keys
        /// above. A change to receipt wording needs the entry under the exact member the template
        /// uses.
        /// </summary>
        OverallPriceText,

        PatientPaysText,

        PatientPaidText,

        FeeAbreviationText,

        TotalAbreviationText,

        LastFillText,

        FirstFillText,

        OldPriceText,

        PrescriptionTotalQtyText,

        PrescriptionRemainingText,

        PrescriptionOrigRxNoText,

        PrescriptionOrigRxDateText,

        PrescriptionReferenceAbvText,

        PrescriptionDeferredAbvText,

        PrescriptionOtcAbvText,

        PrescriptionStoppedAbvText,

        PrescriptionDeferredText,

        PrescriptionRefillFromDefferedText,

        PrescriptionCompoundText,

        PrescriptionPrescribedProductText,

        PrescriptionOtcProductText,

        PrescriptionNewText,

        PrescriptionRefillText,

        PrescriptionOTCText,

        PrescriptionReferenceText,

        PrescriptionsAdministrativeText,

        PrescriptionRxAbvText,

        /// <summary>
        /// This member has no Text suffix. Any code that finds keys by the suffix would miss it.
        /// </summary>
        NeverFilled,

        PrescriptionText,

        PrescriptionsText,

        PrescriptionDeductibleToDateText,

        AdditionalFeeAbreviationText,

        PrescriptionRemainingRefillsAbvText,

        PrescriptionDispensedQtyAbvText,

        PrescriptionDispensingDateAbvText,

        PrescriptionPackSizeText,

        PrescriptionRefPrescribedAbvText,

        PrescriptionMedicationLotText,

        /// <summary>
        /// The narcotics monitoring system abbreviation text.
        /// </summary>
        NarcoticsMonitoringSystemAbbreviationText,

        /// <summary>
        /// The status text for the NMS "Accepted" response code
        /// </summary>
        NmsStatusAccepted,

        /// <summary>
        /// The status text for the NMS "Refused" response code
        /// </summary>
        NmsStatusRefused,

        /// <summary>
        /// The status text for the NMS "Not Claimed" response code
        /// </summary>
        NmsStatusNotClaimed,

        PrescriptionFirstServiceDateText,

        PrescriptionIncludeInCompliancePackText,

        OriginalPrescriptionNoSubstitutionText,

        OriginalPrescriptionAuthorizedQtyText,

        OriginalPrescriptionNumberOfRefillsText,

        OriginalPrescriptionRefillUntilDateText,

        OriginalPrescriptionRxExpiryDateText,

        /// <summary>
        /// The RAMQ exception code text.
        /// </summary>
        RamqExceptionCodeText,

        /// <summary>
        /// The RAMQ ODB all exception code text.
        /// </summary>
        RamqOdbAllExceptionCodeText,

        PrescriptionLastDispensedQtyText,

        PrescriptionLastDaySupplyText,

        PrescriptionLastDispenseDateText,

        PrescriptionLastDispenseDaysAgoText,

        PrescriptionIngestiontext,

        SeeDateOnPackagingText,
        PrescriptionAdministrativeServiceText,
        DURAllergyDrugInteractionsText,
        DURDrugDrugInteractionsText,

        /// <summary>
        /// The dur drug medical condition interactions text.
        /// </summary>
        DURDrugMedicalConditionInteractionsText,

        NoDURAllergyDrugInteractionsText,

        /// <summary>
        /// The no DUR drug drug interactions text.
        /// </summary>
        NoDURDrugDrugInteractionsText,

        /// <summary>
        /// The no DUR drug medical condition interactions text.
        /// </summary>
        NoDURDrugMedicalConditionInteractionsText,

        DURNotPerformedText,

        CategoryText,

        ServiceCodeText,

        ServiceTypeText,

        CompoundPackagingFeeText,

        CompoundTransportFeeText,

        ExceptionJustificationText,

        /// <summary>
        /// The prescription dispense date text.
        /// </summary>
        PrescriptionDispenseDateText,

        PreparationAdvancedHoaWarningText,

        /// <summary>
        /// The exp text.
        /// </summary>
        ExpText,
        HR,

        /// <summary>
        /// The high risk text.
        /// </summary>
        HighRiskText,
        PharmacistAbreviationText,

        PrescriberText,

        PrescriberNameText,

        PrescriberLicenseText,

        PrescriberCommentText,

        PrescriberSignatureText,

        PharmacistText,

        PharmacistCommentText,

        PharmacistSignatureText,

        PharmacistPerformingTransferText,

        LicenseText,

        PrescriberCertificationTitleText,

        PrescriberCertificationText,

        PrescriberInitialText,

        PharmacistInitialRxWritten,

        PharmacistInitialRxServed,

        PaidText,

        CommentInstructionTitleText,

        /// <summary>
        /// The fax cover fax number text.
        /// </summary>
        FaxCoverFaxNumberText,

        FaxCoverFromText,

        FaxCoverNumberOfPagesText,

        FaxCoverPhoneNumberText,

        /// <summary>
        /// The fax cover subject text.
        /// </summary>
        FaxCoverSubjectText,

        /// <summary>
        /// The fax cover title text.
        /// </summary>
        FaxCoverTitleText,

        /// <summary>
        /// The fax cover to text.
        /// </summary>
        FaxCoverToText,

        TransferInText,

        PharmacyOfOriginText,

        LocalRxText,

        LocalRxNumberText,

        TransferDateText,

        TransferredQtyText,

        OriginalRxDetailText,

        ProductAndDispensingInstructionsText,

        MaxDispenseQtyText,

        MinimumRefillIntervalText,

        QuantityRefillsText,

        RemainingRefillsText,

        DetailsText,

        OriginalRxNumberText,

        FirstServiceText,

        LastServiceText,

        LocalInformationsText,

        RemarksText,

        TransferRemainingQtyText,

        /// <summary>
        /// TransfertOutList members keep this prefix spelling. All five must stay consistent with
        /// their resource entries under the same names.
        /// </summary>
        TransfertOutListText,

        TransfertOutListDeferredPrescriptionText,

        TransfertOutListOtcPrescriptionText,

        TransfertOutListReferencePrescriptionText,

        TransfertOutListRegularPrescriptionText,

        ReferredListText,

        TransferDateOfText,

        TransferToText,

        TransferNeverText,

        TransferServedText,

        /// <summary>
        /// The complete transfer out text.
        /// </summary>
        CompleteTransferOutText,

        CompoundBreakdownText,

        CompoundTypeText,

        CompoundPreparationTimeText,

        CompoundCompositionText,

        CompoundActiveIngText,

        /// <summary>
        /// Matched to its resource entry by this exact spelling. Renaming only this member, without
        /// the resource entry, loses its wording.
        /// </summary>
        CompoungIngredientText,

        CompoundActiveIngYesText,

        CompoundActiveIngNoText,

        CompoundQuantityText,

        CompoundCategoryText,

        PrescriptionRefillElectronicAuthorizationText,

        /// <summary>
        /// The erar state text.
        /// </summary>
        ErarStateText,

        /// <summary>
        /// The send by health professional text.
        /// </summary>
        SendByHealthProfessionalText,

        /// <summary>
        /// The received by health professional text.
        /// </summary>
        ReceivedByHealthProfessionalText,

        /// <summary>
        /// The received date time text.
        /// </summary>
        ReceivedDateTimeText,

        /// <summary>
        /// The send comment text.
        /// </summary>
        SendCommentText,

        /// <summary>
        /// The receive comment text.
        /// </summary>
        ReceiveCommentText,

        /// <summary>
        /// The erar send text.
        /// </summary>
        ErarSendText,

        /// <summary>
        /// The erar response text.
        /// </summary>
        ErarResponseText,

        /// <summary>
        /// The erar auth code text.
        /// </summary>
        ErarAuthCodeText,

        /// <summary>
        /// The erar prescription qty text.
        /// </summary>
        ErarPrescriptionQtyText,

        /// <summary>
        /// The erar prescription expiration date text.
        /// </summary>
        ErarPrescriptionExpirationDateText,

        ErarPrescriptionOriginalPrescriberText,

        ErarPrescriptionRefillRemainingText,

        ErarPrescriptionRxNumberText,

        /// <summary>
        /// The erar prescription nb original refills text.
        /// </summary>
        ErarPrescriptionNbOriginalRefillsText,

        /// <summary>
        /// The erar prescription refill authorized text.
        /// </summary>
        ErarPrescriptionRefillAuthorizedText,

        /// <summary>
        /// The erar prescription do not substitute text.
        /// </summary>
        ErarPrescriptionDoNotSubstituteText,

        DeliveryPreparationText,

        WillPassPreparationText,

        EachWeekPreparationText,

        EveryTwoWeeksPreparationText,

        EveryFourWeeksPreparationText,

        ContactClientPreparationText,

        DistributionTypeText,

        RxNumberText,

        DinText,

        NameDinText,

        CommentsText,

        DefaultOptionText,

        DistributionTypesText,

        /// <summary>
        /// A run of bare nouns used as keys. They number the same way as the rest, so inserting
        /// into this run shifts every later member.
        /// </summary>
        DispillDate,
        Printing,
        Preparation,
        Verification,
        Changes,
        Comments,

        /// <summary>
        /// The follow up start.
        /// </summary>
        FollowUpStart,

        /// <summary>
        /// The follow up end.
        /// </summary>
        FollowUpEnd,

        /// <summary>
        /// The follow up done on.
        /// </summary>
        FollowUpDoneOn,

        /// <summary>
        /// The follow up init.
        /// </summary>
        FollowUpInit,

        /// <summary>
        /// The follow up add.
        /// </summary>
        FollowUpAjout,

        /// <summary>
        /// The follow up remove.
        /// </summary>
        FollowUpRetrait,

        /// <summary>
        /// The follow up modif.
        /// </summary>
        FollowUpModif,

        /// <summary>
        /// The follow up _ A.
        /// </summary>
        FollowUp_A,

        /// <summary>
        /// The follow up _ R.
        /// </summary>
        FollowUp_R,

        /// <summary>
        /// The follow up _ M.
        /// </summary>
        FollowUp_M,

        PillboxJustificationText,

        PillboxJustificationDateText,

        PillboxJustificationReEvaluationDateText,

        /// <summary>
        /// The pillbox justification end date text.
        /// </summary>
        PillboxJustificationEndDateText,

        /// <summary>
        /// The pillbox justification status text.
        /// </summary>
        PillboxJustificationStatusText,

        PillboxJustificationSection1Text,

        PillboxJustificationSection1ExtraText,

        PillboxJustificationReasonText,

        PillboxJustificationExplanationText,

        PillboxJustificationSection2Text,

        PillboxJustificationSectionRespondentText,

        PillboxJustificationSectionCommentText,

        PillboxJustificationSectionConfirmText,

        /// <summary>
        /// The pillbox justification on his own text.
        /// </summary>
        PillboxJustificationOnHisOwnText,

        /// <summary>
        /// The pillbox justification not on his own text.
        /// </summary>
        PillboxJustificationNotOnHisOwnText,

        /// <summary>
        /// The pillbox justification not on behalf text.
        /// </summary>
        PillboxJustificationNotOnBehalfText,

        PillboxJustificationOnBehalfText,

        PillboxJustificationGeneralInformationText,

        PillboxJustificationCommentText,

        PillboxJustificationJustificationText,

        /// <summary>
        /// The pillbox patient inability text.
        /// </summary>
        PillboxPatientInabilityText,

        PillboxCognitiveProblemsText,

        PillboxPhysicalOrSensorialHandicapText,

        /// <summary>
        /// The pillbox complicated dosage regimen text.
        /// </summary>
        PillboxComplicatedDosageRegimenText,

        PillboxClinicalSituationDangerText,

        PillboxOtherReasonText,

        /// <summary>
        /// The pillbox patient can use pillbox himself text.
        /// </summary>
        PillboxPatientCanUsePillboxHimselfText,

        /// <summary>
        /// The pillbox in compliance with laws text.
        /// </summary>
        PillboxInComplianceWithLawsText,

        PillboxReasonsText,

        /// <summary>
        /// The pillbox service for multiples of 7 days text.
        /// </summary>
        PillboxServiceForMultiplesOf7DaysText,

        PillboxSituationText,

        /// <summary>
        /// The pillbox explanation text.
        /// </summary>
        PillboxExplanationText,

        /// <summary>
        /// The mar chart title text.
        /// </summary>
        MarChartTitleText,

        /// <summary>
        /// The mar chart period text.
        /// </summary>
        MarChartPeriodText,

        MarChartNoteText,

        /// <summary>
        /// The auto administration character.
        /// </summary>
        AutoAdministrationCharacter,

        /// <summary>
        /// The character and full-text members come in adjacent pairs, here
        /// AutoAdministrationCharacter and AutoAdministration. A new pair should be added as two
        /// members next to each other so both have resource entries.
        /// </summary>
        AutoAdministration,

        CracheCharacter,

        Crache,

        HospitaliseCharacter,

        Hospitalise,

        ManquantCharacter,

        Manquant,

        /// <summary>
        /// The nausea or vomiting character.
        /// </summary>
        NauseaOrVomitingCharacter,

        NauseaOrVomiting,

        NondonneCharacter,

        Nondonne,

        /// <summary>
        /// The pulse below 60 character.
        /// </summary>
        PulseBelow60Character,

        PulseBelow60,

        /// <summary>
        /// The missing product character.
        /// </summary>
        MissingProductCharacter,

        /// <summary>
        /// The missing product.
        /// </summary>
        MissingProduct,

        RefuseCharacter,

        Refuse,

        SortiCharacter,

        Sorti,

        /// <summary>
        /// The on vacation character.
        /// </summary>
        OnVacationCharacter,

        /// <summary>
        /// The on vacation.
        /// </summary>
        OnVacation,

        /// <summary>
        /// Expire and Create have no Character partner. Only the pairs above follow the two-member
        /// pattern.
        /// </summary>
        Expire,

        Create,

        /// <summary>
        /// Full names alternate with short codes: NoDistributor with ND, Narcotic with NAR,
        /// Controlled with CTR, TakeAsNeeded with PRN. Each is a separate key with its own wording.
        /// </summary>
        NoDistributor,

        ND,

        Narcotic,

        NAR,

        Controlled,

        CTR,

        TakeAsNeeded,

        PRN,

        /// <summary>
        /// The managed issues title.
        /// </summary>
        ManagedIssuesTitle,

        /// <summary>
        /// The managed issue response label.
        /// </summary>
        ManagedIssueResponseLabel,

        /// <summary>
        /// The managed issue reason label.
        /// </summary>
        ManagedIssueReasonLabel,

        OwedText,

        /// <summary>
        /// The balance owed text.
        /// </summary>
        BalanceOwedText,

        /// <summary>
        /// The medication owed to text.
        /// </summary>
        MedicationOwedToText,

        /// <summary>
        /// The medication picked up text.
        /// </summary>
        MedicationPickedUpText,

        /// <summary>
        /// The balance filled date text.
        /// </summary>
        BalanceFilledDateText,

        /// <summary>
        /// The initials text.
        /// </summary>
        InitialsText,

        PatientSignatureText,

        /// <summary>
        /// The number of tablets text.
        /// </summary>
        NumberOfTabletsText,

        NumberOfRxText,

        NumberOfUnitsText,

        /// <summary>
        /// The dispenser device indicator text.
        /// </summary>
        DispenserDeviceIndicatorText,

        /// <summary>
        /// The external prof character.
        /// </summary>
        ExternalProfCharacter,

        /// <summary>
        /// The external prof.
        /// </summary>
        ExternalProf,

        FamilyCharacter,

        Family,

        /// <summary>
        /// The chronic service justification comment text.
        /// </summary>
        ChronicServiceJustificationCommentText,

        /// <summary>
        /// The chronic service justification has judgment copy text.
        /// </summary>
        ChronicServiceJustificationHasJudgmentCopyText,

        /// <summary>
        /// The chronic service justification end date text.
        /// </summary>
        ChronicServiceJustificationEndDateText,

        /// <summary>
        /// The chronic service justification justification date text.
        /// </summary>
        ChronicServiceJustificationJustificationDateText,

        /// <summary>
        /// The chronic service justification re evaluation date text.
        /// </summary>
        ChronicServiceJustificationReEvaluationDateText,

        /// <summary>
        /// The chronic service justification pillbox test cannot be considered reason text.
        /// </summary>
        ChronicServiceJustificationPillboxTestCannotBeConsideredReasonText,

        /// <summary>
        /// The chronic service justification general information text.
        /// </summary>
        ChronicServiceJustificationGeneralInformationText,

        /// <summary>
        /// The chronic service justification complies with terms and conditions text.
        /// </summary>
        ChronicServiceJustificationCompliesWithTermsAndConditionsText,

        /// <summary>
        /// The chronic service justification judgment order text.
        /// </summary>
        ChronicServiceJustificationJudgmentOrderText,

        /// <summary>
        /// The chronic service justification justification text.
        /// </summary>
        ChronicServiceJustificationJustificationText,

        ChronicServiceJustificationText,

        /// <summary>
        /// The chronic service justification proven overconsumption service justification text.
        /// </summary>
        ChronicServiceJustificationProvenOverconsumptionServiceJustificationText,

        /// <summary>
        /// The chronic service justification monthly reminder with social worker or nurse text.
        /// </summary>
        ChronicServiceJustificationMonthlyReminderWithSocialWorkerOrNurseText,

        /// <summary>
        /// The chronic service justification cohabiting person disabilities text.
        /// </summary>
        ChronicServiceJustificationCohabitingPersonDisabilitiesText,

        /// <summary>
        /// The chronic service justification written request by physician text.
        /// </summary>
        ChronicServiceJustificationWrittenRequestByPhysicianText,

        /// <summary>
        /// The chronic service justification reasons not allowing the use of the pillbox text.
        /// </summary>
        ChronicServiceJustificationReasonsNotAllowingTheUseOfThePillboxText,

        /// <summary>
        /// The chronic service justification cohabiting person name text.
        /// </summary>
        ChronicServiceJustificationCohabitingPersonNameText,

        /// <summary>
        /// The chronic service justification physician prescription text.
        /// </summary>
        ChronicServiceJustificationPhysicianPrescriptionText,

        /// <summary>
        /// The chronic service justification patient lives alone text.
        /// </summary>
        ChronicServiceJustificationPatientLivesAloneText,

        /// <summary>
        /// The chronic service justification respondent text.
        /// </summary>
        ChronicServiceJustificationRespondentText,

        /// <summary>
        /// The chronic service justification signature text.
        /// </summary>
        ChronicServiceJustificationSignatureText,

        /// <summary>
        /// The chronic service justification status text.
        /// </summary>
        ChronicServiceJustificationStatusText,

        /// <summary>
        /// The chronic service justification proven overconsumption text.
        /// </summary>
        ChronicServiceJustificationProvenOverconsumptionText,

        /// <summary>
        /// The chronic service justification opioid dependence text.
        /// </summary>
        ChronicServiceJustificationOpioidDependenceText,

        /// <summary>
        /// The chronic service justification social worker or nurse is in contact text.
        /// </summary>
        ChronicServiceJustificationSocialWorkerOrNurseIsInContactText,

        ChronicServiceJustificationTuberculosisText,

        ChronicServiceJustificationHivText,

        /// <summary>
        /// The chronic service justification not on behalf text.
        /// </summary>
        ChronicServiceJustificationNotOnBehalfText,

        ChronicServiceJustificationOnBehalfText,

        /// <summary>
        /// The clinical service text.
        /// </summary>
        ClinicalServiceText,

        /// <summary>
        /// The agenda hour text.
        /// </summary>
        AgendaHourText,

        /// <summary>
        /// The agenda status text.
        /// </summary>
        AgendaStatusText,

        /// <summary>
        /// The agenda patient professional text.
        /// </summary>
        AgendaPatientProfessionalText,

        /// <summary>
        /// The agenda assigned text.
        /// </summary>
        AgendaAssignedText,

        /// <summary>
        /// The agenda appointments text.
        /// </summary>
        AgendaAppointmentsText,

        AgendaAppointmentsOfText,

        /// <summary>
        /// The agenda from text.
        /// </summary>
        AgendaFromText,

        /// <summary>
        /// The agenda to text.
        /// </summary>
        AgendaToText,

        /// <summary>
        /// The agenda rx clinic svc text.
        /// </summary>
        AgendaRxClinicalSvcText,

        /// <summary>
        /// The agenda information text.
        /// </summary>
        AgendaInformationText,

        /// <summary>
        /// The agenda appointments general consultation text.
        /// </summary>
        AgendaAppointmentsGeneralConsultationText,

        /// <summary>
        /// The agenda appointments vaccination text.
        /// </summary>
        AgendaAppointmentsVaccinationText,

        /// <summary>
        /// The agenda appointments vaccination influenza text.
        /// </summary>
        AgendaAppointmentsVaccinationInfluenzaText,

        AgendaAppointmentsVaccinationCovid19Text,

        AgendaAppointmentsIdentityVerificationText,

        /// <summary>
        /// The agenda vaccination administered product text.
        /// </summary>
        AgendaVaccinationAdministeredProductText,

        /// <summary>
        /// The agenda vaccination dose text.
        /// </summary>
        AgendaVaccinationDoseText,

        /// <summary>
        /// The agenda vaccination lot no text.
        /// </summary>
        AgendaVaccinationLotNoText,

        /// <summary>
        /// The agenda vaccination exp date text.
        /// </summary>
        AgendaVaccinationExpDateText,

        /// <summary>
        /// The agenda vaccination admin site text.
        /// </summary>
        AgendaVaccinationAdminSiteText,

        /// <summary>
        /// The agenda vaccination admin site arm text.
        /// </summary>
        AgendaVaccinationAdminSiteArmText,

        /// <summary>
        /// The agenda vaccination admin site left text.
        /// </summary>
        AgendaVaccinationAdminSiteLeftText,

        /// <summary>
        /// The agenda vaccination admin site other text.
        /// </summary>
        AgendaVaccinationAdminSiteOtherText,

        AgendaVaccinationAdminRouteText,

        /// <summary>
        /// The agenda vaccination booster date text.
        /// </summary>
        AgendaVaccinationBoosterDateText,

        /// <summary>
        /// The agenda vaccination admin site thigh text.
        /// </summary>
        AgendaVaccinationAdminSiteThighText,

        /// <summary>
        /// The agenda vaccination admin site right text.
        /// </summary>
        AgendaVaccinationAdminSiteRightText,

        /// <summary>
        /// The agenda vaccination reaction text.
        /// </summary>
        AgendaVaccinationReactionText,

        /// <summary>
        /// The agenda vaccination administered by text.
        /// </summary>
        AgendaVaccinationAdministeredByText,

        /// <summary>
        /// The combined delivery receipt non taxable amount text.
        /// </summary>
        CombinedDeliveryReceiptNonTaxableAmountText,

        /// <summary>
        /// The combined delivery receipt federal taxable amount text.
        /// </summary>
        CombinedDeliveryReceiptFederalTaxableAmountText,

        /// <summary>
        /// The combined delivery receipt provincial taxable amount text.
        /// </summary>
        CombinedDeliveryReceiptProvincialTaxableAmountText,

        /// <summary>
        /// The combined delivery receipt federal and provincial taxable amount text.
        /// </summary>
        CombinedDeliveryReceiptFederalAndProvincialTaxableAmountText,

        /// <summary>
        /// The pharmaceutical assessment otc filing card text.
        /// </summary>
        PharmaceuticalAssessmentOtcFilingCardText,

        /// <summary>
        /// The pharmaceutical assessment otc filing card justification section text.
        /// </summary>
        PharmaceuticalAssessmentOtcFilingCardJustificationSectionText,

        /// <summary>
        /// The vaccination form keys are numbered questions and options. The gaps in the question
        /// numbering belong to the names only; the enum values stay contiguous because they come
        /// from position.
        /// </summary>
        VaccinationFormTitleText,

        VaccinationFormPatientInformationText,

        VaccinationFormLastNameText,

        VaccinationFormFirstNameText,

        VaccinationFormGenderText,

        VaccinationFormDOBText,

        VaccinationFormWeightText,

        VaccinationFormAddressText,

        VaccinationFormHealthCardNumberText,

        VaccinationFormPhoneNumberText,

        VaccinationFormEmailText,

        VaccinationFormEmergencyContactText,

        VaccinationFormEmergencyContactNameText,

        VaccinationFormEmergencyContactRelationshipText,

        VaccinationFormEmergencyContactPhoneNumberText,

        VaccinationFormInfluenzaFormEvaluationText,

        VaccinationFormCovid19FormEvaluationText,

        VaccinationFormOtherVaccineFormEvaluationText,

        VaccinationFormEvaluationIntro1Text,

        VaccinationFormEvaluationIntro2Text,

        VaccinationFormEvaluationIntro3Text,

        VaccinationFormYesHeaderText,

        VaccinationFormNoHeaderText,

        VaccinationFormUnsureHeaderText,

        /// <summary>
        /// The question numbers in these names are fixed text, not an index. Adding a question
        /// means adding a member with its own resource entry, not computing a name.
        /// </summary>
        VaccinationFormQuestion01Text,

        VaccinationFormQuestion04Text,

        VaccinationFormQuestion05Text,

        VaccinationFormQuestion06Text,

        VaccinationFormQuestion07Text,

        VaccinationFormQuestion08Text,

        VaccinationFormQuestion09Text,

        VaccinationFormQuestion09Option01Text,

        VaccinationFormQuestion09Option02Text,

        VaccinationFormQuestion09Option03Text,

        VaccinationFormQuestion09Option04Text,

        VaccinationFormQuestion09Option05Text,

        VaccinationFormQuestion09Option06Text,

        VaccinationFormQuestion09Option07Text,

        VaccinationFormQuestion09Option08Text,

        VaccinationFormQuestion09Option09Text,

        VaccinationFormQuestion09Option10Text,

        VaccinationFormQuestion10Text,

        VaccinationFormQuestion11Text,

        VaccinationFormQuestion12Text,

        VaccinationFormQuestion13Text,

        VaccinationFormQuestion14Text,

        VaccinationFormQuestion15Text,

        VaccinationFormQuestion16Text,

        VaccinationFormQuestion17Text,

        VaccinationFormQuestion18Text,

        VaccinationFormQuestion19Text,

        VaccinationFormQuestion20Text,

        VaccinationFormQuestion21Text,

        VaccinationFormQuestion22Text,

        VaccinationFormQuestion23Text,

        VaccinationFormQuestion24Text,

        VaccinationFormQuestion25Text,

        VaccinationFormConsentText,

        VaccinationFormConsentIntro1Text,

        VaccinationFormConsentIntro2Text,

        VaccinationFormConsentCheckBoxText,

        VaccinationFormFooterNameText,

        VaccinationFormFooterSignatureText,

        VaccinationFormFooterDateText,

        VaccinationFormPharmacyUseOnlyText,

        VaccinationFormQipPatientEligibilityText,

        VaccinationFormQipPatientEligibilityNoText,

        VaccinationFormQipPatientEligibilityYesJustifyText,

        VaccinationFormVaccineAdministrationText,

        VaccinationFormAdministeredProductText,

        VaccinationFormQtyText,

        VaccinationFormLotNoText,

        VaccinationFormExpDateText,

        VaccinationFormAdminSiteText,

        VaccinationFormAdminRouteText,

        VaccinationFormReactionText,

        VaccinationFormAdministeredByText,

        ProofOfVaccinationTitleText,

        VaccinationProductText,

        VaccinationLotNumberText,

        VaccinationProductExpirationDateText,

        VaccinationAdministrationRouteText,

        VaccinationAdministrationSiteText,

        VaccinationAdministeredQtyText,

        VaccinationAdministrationDateText,

        VaccinationVaccinatorText,

        VaccinationPatientReactionText,

        VaccinationCommentText,

        VaccinationDoseNumberText,

        /// <summary>
        /// The patient-portal leaflet keys are split into steps and lines. Dependent and
        /// DependentAnimal variants exist only for some steps, so a template for those leaflets
        /// mixes the shared keys with the variant ones.
        /// </summary>
        PharmaConnectRegistrationLeafletIntroText,

        PharmaConnectDependentRegistrationLeafletIntroText,

        /// <summary>
        /// The pharma connect registration leaflet body title text.
        /// </summary>
        PharmaConnectRegistrationLeafletBodyTitleText,

        /// <summary>
        /// The pharma connect registration leaflet step 1 text.
        /// </summary>
        PharmaConnectRegistrationLeafletStep1Text,

        PharmaConnectRegistrationLeafletStep2Text,

        PharmaConnectDependentRegistrationLeafletStep2Text,

        PharmaConnectRegistrationLeafletStep3Line1Text,

        PharmaConnectRegistrationLeafletStep3Line2Text,

        PharmaConnectDependentRegistrationLeafletStep3Line1Text,

        PharmaConnectDependentRegistrationLeafletStep3Line2Text,

        PharmaConnectDependentAnimalRegistrationLeafletStep3Line2Text,

        PharmaConnectRegistrationLeafletStep4Line1Text,

        PharmaConnectRegistrationLeafletStep4Line2Text,

        PharmaConnectRegistrationLeafletStep4Line3Text,

        PharmaConnectDependentRegistrationLeafletStep4Text,

        PharmaConnectDependentAnimalRegistrationLeafletStep4Text,

        PharmaConnectDependentRegistrationLeafletStep5Line1Text,

        PharmaConnectDependentAnimalRegistrationLeafletStep5Line1Text,

        PharmaConnectDependentRegistrationLeafletStep5Line2Text,

        PharmaConnectDependentRegistrationLeafletStep5Line3Text,

        PharmaConnectDependentRegistrationLeafletStep6Text,

        PharmaConnectDependentAnimalRegistrationLeafletStep6Text,

        /// <summary>
        /// The pharma connect registration leaflet conclusion line 1 text.
        /// </summary>
        PharmaConnectRegistrationLeafletConclusionLine1Text,

        /// <summary>
        /// The pharma connect registration leaflet conclusion line 2 start text.
        /// </summary>
        PharmaConnectRegistrationLeafletConclusionLine2StartText,

        /// <summary>
        /// The pharma connect registration leaflet conclusion line 2 end text.
        /// </summary>
        PharmaConnectRegistrationLeafletConclusionLine2EndText,

        /// <summary>
        /// The pharma connect registration leaflet footer line 1 text.
        /// </summary>
        PharmaConnectRegistrationLeafletFooterLine1Text,

        /// <summary>
        /// The pharma connect registration leaflet footer line 2 text.
        /// </summary>
        PharmaConnectRegistrationLeafletFooterLine2Text,

        /// <summary>
        /// The pharma connect registration label instructions text.
        /// </summary>
        PharmaConnectRegistrationLabelInstructionsText,

        PharmaConnectDependentRegistrationLabelInstructionsText,

        PharmaConnectDependentAnimalRegistrationLabelInstructionsText,

        /// <summary>
        /// The pharma connect registration label name text.
        /// </summary>
        PharmaConnectRegistrationLabelNameText,

        /// <summary>
        /// The pharma connect registration label dependent name text.
        /// </summary>
        PharmaConnectRegistrationLabelDependentNameText,

        PharmaConnectRegistrationLabelDependentAnimalNameText,

        /// <summary>
        /// The pharma connect registration label registration code text.
        /// </summary>
        PharmaConnectRegistrationLabelRegistrationCodeText,

        /// <summary>
        /// The pharma connect registration label expiry date text.
        /// </summary>
        PharmaConnectRegistrationLabelExpiryDateText,

        /// <summary>
        /// The pharma connect registration label footer text.
        /// </summary>
        PharmaConnectRegistrationLabelFooterText,

        PharmaConnectAppointmentWebsiteLabelInstructionsText,

        WorkOrderNumText,

        WorkOrderDueDateText,

        PreAuthorizedRefillProgramText,

        PreAuthorizedRefillDetailsText,

        PreAuthorizedRefillIncludedRxText,

        PreAuthorizedRefillExcludedRxText,

        PreAuthorizedRefillRecurrenceText,

        PreAuthorizedRefillStatusText,

        PreAuthorizedRefillDeliveryRouteTypeText,

        PreAuthorizedRefillCommentText,

        CPackText,

        Reference,

        /// <summary>
        /// This is the last member and holds the highest value. New keys belong after it, so every
        /// existing member keeps its number. The trailing comma is legal C# and allows appending
        /// without editing this line.
        /// </summary>
        REFText,
    }
}
