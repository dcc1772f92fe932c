/*
 * Builds the ribbon's hard-coded button definitions. Each button has one fixed Guid, declared as a
 * readonly instance field and grouped by menu. The constructor turns each Guid into a
 * ButtonCommandDataContract and appends them all to ButtonArray. Instance field initializers run
 * before the constructor body, so every Guid is already parsed when the constructor reads it. The
 * RibbonButton helper fills each contract from five values (id, command, type, group and context)
 * and copies the context into DefaultContext as well. The resulting array follows the
 * constructor's list order, not the order the fields are declared in.
 */
using System;
using System.Linq;
using Infrastructure.DataContract.Common;

namespace Pharmacy.Presentation.Common
{
    public partial class ButtonHardCodedCollection
    {
        /// <summary>
        /// Compile-time constant in the WPF relative resource form: the assembly name, then
        /// ";component/", then a path inside that assembly. Because it is const, code in other
        /// assemblies that reads it gets the value copied in at build time. Changing the string
        /// therefore also means rebuilding those callers, or they keep the old path.
        /// </summary>
        public const string DefaultImagePath = "/Pharmacy.Presentation.Module.Shell;component/Views/Resources/Images/Ribbon_Empty_Lg.png";

        #region Patient menu ribbon buttons

        /// <summary>
        /// Readonly instance Guid built from a fixed string when the object is created. new
        /// Guid(string) parses the text and throws FormatException if it is not a valid Guid, so a
        /// typo in any of these literals fails as soon as the class is instantiated. Every instance
        /// parses the same literal, so two ButtonHardCodedCollection objects hold equal ids. This
        /// one is the Patient heading: the constructor pairs it with ButtonCommandEnum.None,
        /// ButtonCommandType.Patient, and a None group and context.
        /// </summary>
        public readonly Guid PatientMenuUniqueId = new Guid("BB811BE0-3AC1-4C0D-8940-F6B8310990BA");
        /// <summary>
        /// PatientCreate and the next four fields (copy, merge, unmerge, delete) become entries in
        /// ButtonCommandGroup.PatientFile. The rest of the Patient region goes into
        /// ButtonCommandGroup.Add. All sixteen non-heading Patient entries use
        /// ButtonCommandContext.Patient. The order of these fields matches the order of their
        /// entries in the constructor's Patient block.
        /// </summary>
        public readonly Guid PatientCreateUniqueId = new Guid("E4A24F24-6DF4-4520-98AB-909EE24A5C16");
        public readonly Guid PatientCopyUniqueId = new Guid("E0B69ACC-BEEA-4CE4-893E-DD4880879C5C");
        /// <summary>
        /// Merge and unmerge are separate commands with separate ids. Both sit in PatientFile with
        /// Patient context, like create, copy and delete.
        /// </summary>
        public readonly Guid PatientMergeUniqueId = new Guid("8A9D9EFB-62A0-49A2-86AF-93A992BC09DF");
        public readonly Guid PatientUnmergeUniqueId = new Guid("B8408A79-BFBC-4AFE-A01B-E64302E3511A");
        public readonly Guid PatientDeleteUniqueId = new Guid("6A4A8E90-B94A-41E4-89A5-2C2D334999F9");
        /// <summary>
        /// From AddCoverage onward the Patient entries switch to group Add. Type and context stay
        /// Patient, so within this region only the group splits the file-level actions from the add
        /// actions.
        /// </summary>
        public readonly Guid PatientAddCoverageUniqueId = new Guid("32772FE7-BD3A-4EE7-8491-9D31273027B1");
        public readonly Guid PatientAddAllergyUniqueId = new Guid("24233056-D2C3-41E4-A8AC-8288DF6A72D3");
        public readonly Guid PatientAddMedicalConditionUniqueId = new Guid("AF567C27-AFA1-4B95-ABCF-C187522C043E");
        public readonly Guid PatientAddConsentUniqueId = new Guid("0AFD802C-9E36-4A54-B16C-78563499F09D");
        public readonly Guid PatientAddPictureUniqueId = new Guid("E4013C93-C713-4BCF-8491-1344D6FDBB23");
        public readonly Guid PatientAddCustomizedOptionsUniqueId = new Guid("BC8C9152-D982-4D8D-B2A1-F64AEA43351E");
        /// <summary>
        /// The pillbox and chronic service justifications each have an Add entry here and a
        /// matching print entry in the Print region. The print entries, PrintPillboxJustification
        /// and PrintChronicServiceJustification, have their own Guids and commands, so changing one
        /// side leaves the other untouched.
        /// </summary>
        public readonly Guid PatientAddPillboxJustificationUniqueId = new Guid("807EFB97-8640-4733-8C02-CAA0C62A585D");
        public readonly Guid PatientAddChronicServiceJustificationUniqueId = new Guid("61BCA535-E382-42F5-BE8C-E7675D27C453");
        public readonly Guid PatientAddGroupUniqueId = new Guid("340C33FF-8C7D-4348-8BCD-0A5F1B45E07D");
        /// <summary>
        /// PatientAddPreAuthorizedRefills and the PS field below map to two distinct commands,
        /// PatientAddPreAuthorizedRefills and PatientAddPreAuthorizedRefillsPS. Their type, group
        /// and context are identical, so only the id and the command tell the two entries apart.
        /// </summary>
        public readonly Guid PatientAddPreAuthorizedRefillsUniqueId = new Guid("9CA38993-16F2-4BA1-8A47-BC9570A4AAE6");
        public readonly Guid PatientAddPreAuthorizedRefillsPSUniqueId = new Guid("5DCA67E2-5F86-4630-A498-BF3C0807DBD7");
        #endregion

        #region Prescription menu ribbon buttons

        /// <summary>
        /// Prescription heading, paired with ButtonCommandType.Rx and None for command, group and
        /// context. Every other entry in this region uses ButtonCommandContext.Rx and only the
        /// group varies. Going down the list, the groups are CreateRx, Refill, RxManagement,
        /// Others, Ehr and PatientPortal, each as one contiguous run.
        /// </summary>
        public readonly Guid RxMenuUniqueId = new Guid("6641B664-FB49-41B4-B89D-CDA23FDCA77C");
        /// <summary>
        /// The nine entries from here through RxImportFromLinkedPharmacies share
        /// ButtonCommandGroup.CreateRx. That run covers written, verbal, Otc and reference
        /// creation, both copies, and the import.
        /// </summary>
        public readonly Guid RxCreateWrittenUniqueId = new Guid("3757B1E1-E017-4707-9E15-ABEB195E2C3A");
        /// <summary>
        /// Deferred variants get their own Guid and their own command value, for example
        /// RxCreateDeferredWritten versus RxCreateWritten. Some print entries instead reuse one
        /// command under two ids.
        /// </summary>
        public readonly Guid RxCreateDeferredWrittenUniqueId = new Guid("B131631D-6052-42FD-86D6-72CCC854BB31");
        public readonly Guid RxCreateVerbalUniqueId = new Guid("5D19BA7F-5E54-497B-907B-49EB5492137E");
        public readonly Guid RxCreateDeferredVerbalUniqueId = new Guid("A005584D-8F42-4AF6-A8E8-6CEBEB51E126");
        public readonly Guid RxCreateOtcUniqueId = new Guid("02FC66D5-1E25-41A4-943E-1C2E3663FC37");
        public readonly Guid RxCreateReferenceUniqueId = new Guid("B8302BF8-E652-42EF-AAA0-7707C7E464B1");
        /// <summary>
        /// Copy and copy-as-deferred are separate commands in the same CreateRx group. The deferred
        /// copy is therefore a distinct entry, not a context variant of RxCopy.
        /// </summary>
        public readonly Guid RxCopyUniqueId = new Guid("B405A232-8E7A-4013-A272-65648D63DB28");
        public readonly Guid RxCopyAsDeferredUniqueId = new Guid("561F6117-1BC9-4BAC-AE39-DAB41F7EFB08");
        public readonly Guid RxImportFromLinkedPharmaciesUniqueId = new Guid("FD471191-F33C-4A9C-9D37-37566E832453");
        /// <summary>
        /// Refill and refill-with-changes are the only two entries in ButtonCommandGroup.Refill,
        /// placed between the CreateRx run and the RxManagement run.
        /// </summary>
        public readonly Guid RxRefillUniqueId = new Guid("F0E6F401-0848-4038-BDF5-6C1F5BA59BF2");
        public readonly Guid RxRefillWithChangesUniqueId = new Guid("6377A9FF-B942-43B9-90DB-AE610D07E73A");
        /// <summary>
        /// The thirteen entries from here through RxSendDispenseToAccount all go to
        /// ButtonCommandGroup.RxManagement. They cover authorization codes, claim resends,
        /// packaging, pill counter, stop and reactivate, batch handling, both deletions and sending
        /// to account.
        /// </summary>
        public readonly Guid RxAddInterventionAuthorizationCodeUniqueId = new Guid("17497CD0-AD8F-4299-ACC3-DFF1E3737A2B");
        public readonly Guid RxAddAuthorizationCodeUniqueId = new Guid("A3C21B61-97AA-41B3-A554-C6EA39AB562B");
        /// <summary>
        /// The three resend variants, plain, WithOldRamqNumber and Nihb, each get a separate
        /// command. The Professional services region repeats the same trio with its own Guids and
        /// ProfessionalServices-prefixed commands, so editing one trio does not change the other.
        /// </summary>
        public readonly Guid RxResendClaimUniqueId = new Guid("D573EF37-CCB6-4664-BFA0-E66F01BF1AD3");
        public readonly Guid RxResendClaimWithOldRamqNumberUniqueId = new Guid("F5338364-2CAD-4A54-82EA-938F2CB509EB");
        public readonly Guid RxResendClaimNihbUniqueId = new Guid("F3E99287-F959-4474-8A02-1AC9C31CCA61");
        public readonly Guid RxDispenseInSpecializedPackagingUniqueId = new Guid("11AAB093-6314-4E98-8611-BC386BCD2917");
        public readonly Guid RxResendToPillCounterUniqueId = new Guid("775D1E46-0D69-462E-9735-101816F33C50");
        /// <summary>
        /// Stop and reactivate are separate entries and separate commands. The code puts both in
        /// RxManagement with the same Rx context, so nothing in these entries decides which of them
        /// applies to a given prescription.
        /// </summary>
        public readonly Guid RxStopUniqueId = new Guid("81742570-CF32-40D2-82EB-19B0CC6F14F0");
        public readonly Guid RxReactivateStoppedUniqueId = new Guid("7F51FA99-34F1-4F88-B721-6E36B5A4AF43");
        public readonly Guid RxManageInBatchUniqueId = new Guid("0BB34E82-72EF-44FC-A60A-E1D168D902DB");
        /// <summary>
        /// RxDelete and RxDeleteDispense are two separate commands with separate ids, both in
        /// RxManagement with Rx context.
        /// </summary>
        public readonly Guid RxDeleteUniqueId = new Guid("7E7685F9-FE82-4C53-A80C-5B8F620D4942");
        public readonly Guid RxDeleteDispenseUniqueId = new Guid("F5013FF2-F5AE-48A0-80B5-FE873DB95C50");
        public readonly Guid RxSendDispenseToAccountUniqueId = new Guid("0F412137-7928-4A34-801C-7C43D24B04C2");
        /// <summary>
        /// Balance owing through manage provider (four entries) are filed under
        /// ButtonCommandGroup.Others while keeping ButtonCommandType.Rx. The group value Others
        /// here is a different enum from the ButtonCommandType.Others used for the Others heading
        /// further down.
        /// </summary>
        public readonly Guid RxBalanceOwingUniqueId = new Guid("56B0AA1B-FBA5-4F6E-9FDA-F10A54D2A050");
        public readonly Guid RxSignedOffUniqueId = new Guid("DE7F3072-3ACA-4F92-8374-92CD3078365B");
        public readonly Guid RxMoveUniqueId = new Guid("5B81138E-666A-4D63-887C-0A62E9AED9B1");
        public readonly Guid RxManageProviderUniqueId = new Guid("C61DE5DF-DDE1-4587-9857-D4DE6033CD7A");
        /// <summary>
        /// The five Ehr entries, import locally through adapt/renew, share ButtonCommandGroup.Ehr
        /// and Rx context. Each has its own command value.
        /// </summary>
        public readonly Guid RxEhrImportLocallyUniqueId = new Guid("2B970E74-4AB2-4C86-9DF9-561CF1A9427D");
        public readonly Guid RxEhrRefuseToDispenseUniqueId = new Guid("96AAC5DF-D758-4835-A50B-D793137D21E0");
        public readonly Guid RxEhrSubmitDispenseUniqueId = new Guid("628A10E7-20C1-4030-95E9-5B5CFEE4CDC3");
        public readonly Guid RxEhrPrescribeUniqueId = new Guid("FE492666-42BE-4F56-ADD9-FA8172BE485F");
        public readonly Guid RxEhrAdaptRenewUniqueId = new Guid("53E6D5B2-8E9D-4754-ADA1-8A0F49154940");
        /// <summary>
        /// The six patient portal entries use ButtonCommandGroup.PatientPortal with Rx type and
        /// context. RxPatientPortalAddClinicalService stays under Rx even though a separate
        /// ProfessionalServicesAddClinicalService entry exists with ClinicalServices context. The
        /// two are distinct commands.
        /// </summary>
        public readonly Guid RxPatientPortalAcceptRequestUniqueId = new Guid("41F02ED5-5DB2-4268-9676-88CBB751DD97");
        /// <summary>
        /// Accepting a request with and without refill are two commands, so both appear as separate
        /// portal entries next to decline.
        /// </summary>
        public readonly Guid RxPatientPortalAcceptRequestWithoutRefillUniqueId = new Guid("7946C511-51B9-4D1D-B853-B1304BB4E65E");
        public readonly Guid RxPatientPortalDeclineRequestUniqueId = new Guid("95CC8AF0-15B4-458E-9008-BEA1A98ADCAD");
        public readonly Guid RxPatientPortalSendReadyToPickupUniqueId = new Guid("D2FDFA19-B4C9-4765-BF9C-81E9341A739D");
        public readonly Guid RxPatientPortalPrintRefillAuthorizationUniqueId = new Guid("316445BD-C8AB-4441-A419-698F446A1081");
        public readonly Guid RxPatientPortalAddClinicalServiceUniqueId = new Guid("7CF23B64-7581-46D6-B4B0-19523519FE51");
        #endregion

        #region Transfer menu ribbon buttons

        /// <summary>
        /// Transfer heading with ButtonCommandType.Transfer. Its five commands all take the Rx
        /// context rather than a transfer-specific one. They split into TransferAdd (out, in as a
        /// new Rx, in to an existing Rx) and TransferDelete (the two deletions).
        /// </summary>
        public readonly Guid TransferMenuUniqueId = new Guid("7DA4BFB6-E516-4962-B06B-04BB7093C141");
        /// <summary>
        /// TransferAdd is also the group of PrintTransferOut in the Print region, which keeps
        /// ButtonCommandType.Print. Group values are therefore not tied to a single type.
        /// </summary>
        public readonly Guid TransferOutUniqueId = new Guid("A1B5A2E5-2CE0-4EFC-A8B1-2FE483F22B0F");
        public readonly Guid TransferInCreateNewRxUniqueId = new Guid("4CC4C11D-0BB2-4FC3-A4A2-54AE95C6F74D");
        public readonly Guid TransferInAddToExistingRxUniqueId = new Guid("53DF26F8-C5AB-4487-9BCC-DA48D275DAD0");
        /// <summary>
        /// Deleting a transfer in and deleting a transfer out are separate commands, and they are
        /// the only two entries in ButtonCommandGroup.TransferDelete.
        /// </summary>
        public readonly Guid TransferDeleteTransferInUniqueId = new Guid("05113307-2E6D-4940-9AB4-9760795AEA53");
        public readonly Guid TransferDeleteTransferOutUniqueId = new Guid("716415B7-5FC5-4255-BE21-DB011ED3D6D7");
        #endregion

        #region Print menu ribbon buttons

        /// <summary>
        /// Print heading. Thirty of the thirty-six entries below take ButtonCommandContext.Patient
        /// | ButtonCommandContext.Rx, the bitwise union of the two enum values, so one entry
        /// carries both contexts. The exceptions are the two compliance pack tab entries,
        /// PrintTransferOut (Rx only), PrintLabResults, PrintCarePlan and PrintVaccinationForm.
        /// </summary>
        public readonly Guid PrintMenuUniqueId = new Guid("23393CF5-6841-45E5-92B6-1C302FC1549F");
        /// <summary>
        /// Label, patient label, prescription list and medication card are plain PrintPatient
        /// entries with Patient | Rx context, in the same order as in the constructor.
        /// </summary>
        public readonly Guid PrintLabelUniqueId = new Guid("CF36D3D1-1173-45A0-9FE1-D74C35AC7504");
        public readonly Guid PrintPatientLabelUniqueId = new Guid("FFE075B6-60C8-4011-9CAC-7066C138293B");
        public readonly Guid PrintPrescriptionListUniqueId = new Guid("C54C1981-0415-4EC1-A000-0AD71C81570E");
        public readonly Guid PrintMedicationCardUniqueId = new Guid("47976E33-A5E1-443B-84E2-867AC8E4A6D0");
        /// <summary>
        /// PrintCompliancePack and the FromPatientCompliancePackTab field below both map to
        /// ButtonCommandEnum.PrintCompliancePack. The first entry is set for Patient | Rx and the
        /// second for ButtonCommandContext.CompliancePack only. A lookup by command alone finds two
        /// matches, so the Guid is what identifies one of them.
        /// </summary>
        public readonly Guid PrintCompliancePackUniqueId = new Guid("CF481D14-E466-4942-9F25-FBA18530CBD9");
        public readonly Guid PrintCompliancePackFromPatientCompliancePackTabUniqueId = new Guid("447C6E74-88E5-44CA-A1D6-2F54463D9770");
        /// <summary>
        /// PrintScheduleList is filed under PrintReceipts rather than PrintPatient. It sits
        /// alongside the four receipt entries and PrintRefillAuthorization.
        /// </summary>
        public readonly Guid PrintScheduleListUniqueId = new Guid("1262B3F8-AF2D-46D7-828F-ADDF4424CC74");
        public readonly Guid PrintCompoundBreakdownUniqueId = new Guid("50716039-BA29-46CB-8144-1792B1D53707");
        /// <summary>
        /// PrintDeliveryForm is the only entry in this region in
        /// ButtonCommandGroup.PrintThirdParty. The professional services print region uses that
        /// same group for its documents, file notes and custom label entries.
        /// </summary>
        public readonly Guid PrintDeliveryFormUniqueId = new Guid("128C0255-790F-47F4-BE77-166441E67892");
        /// <summary>
        /// PrintReceiptsUniqueId maps to the singular command ButtonCommandEnum.PrintReceipt. That
        /// command and the next three (income tax, advanced option, preview) are reused in the
        /// professional services print region with different Guids, type PrintProfessionalService
        /// and ClinicalServices context.
        /// </summary>
        public readonly Guid PrintReceiptsUniqueId = new Guid("6E1C90A9-12F4-4579-8ADD-C3B92C86A2AE");
        public readonly Guid PrintIncomeTaxReceiptUniqueId = new Guid("3E857031-74F8-4FDD-84AC-BA8C65BC1431");
        public readonly Guid PrintReceiptAdvancedOptionUniqueId = new Guid("86B5EA03-0807-4C9A-B9C7-16C2A2931772");
        public readonly Guid PrintReceiptPrintPreviewUniqueId = new Guid("B94AD921-E874-4045-868D-A211618F0DA8");
        /// <summary>
        /// The five filing card variants on this and the next four fields, plus the
        /// PharmaceuticalAssessmentOTC card, each have their own command. All of them are in
        /// PrintPatient with Patient | Rx context.
        /// </summary>
        public readonly Guid PrintFilingCardUniqueId = new Guid("9BCD5814-C56A-4703-AD65-4A54A9605C87");
        public readonly Guid PrintFilingCardNarcoticUniqueId = new Guid("39C22266-7671-4C0E-AE61-16A314E87940");
        public readonly Guid PrintFilingCardTransferUniqueId = new Guid("200C6F44-676B-4D58-BDEC-84FBFAA6900A");
        public readonly Guid PrintFilingCardVerbalUniqueId = new Guid("B752185E-C694-4896-A171-D704D13B5D57");
        public readonly Guid PrintFilingCardSignedUniqueId = new Guid("7C66781B-57AB-48DF-B09D-5646B59C6149");
        public readonly Guid PrintFilingCardPharmaceuticalAssessmentOTCUniqueId = new Guid("DA5CB1FB-1B78-4417-9998-34A9A553CE57");
        /// <summary>
        /// Same pairing as the compliance pack print above: PrintCompliancePackPreparation appears
        /// twice. It is set once for Patient | Rx and once, under the tab id on the next field, for
        /// CompliancePack only.
        /// </summary>
        public readonly Guid PrintCompliancePackPreparationUniqueId = new Guid("2E831866-517D-4B95-A36F-114E5150C895");
        public readonly Guid PrintCompliancePackPreparationFromPatientCompliancePackTabUniqueId = new Guid("D8802897-4A54-42A1-819D-3278CD714223");
        public readonly Guid PrintCompoundPreparationSheetUniqueId = new Guid("B4C20983-AB4B-4E7D-BC58-6A636E3CCA27");
        /// <summary>
        /// The authorization code request comes as a general print and a ForSpecificProduct print,
        /// each with its own command. The Rx region's RxAddAuthorizationCode is a different,
        /// non-print command.
        /// </summary>
        public readonly Guid PrintAuthorizationCodeRequestUniqueId = new Guid("1F385E0B-186C-41A2-8200-1D282CAC4ED2");
        public readonly Guid PrintAuthorizationCodeRequestForSpecificProductUniqueId = new Guid("5D7873A9-9009-4C43-93FC-B0893A9182BF");
        /// <summary>
        /// PrintMedicationAdministrationRecord is a PrintPatient entry with Patient | Rx context,
        /// like most of the region.
        /// </summary>
        public readonly Guid PrintMedicationAdministrationRecordUniqueId = new Guid("31CA0598-1DE9-45DF-9BF8-299A71A70986");
        /// <summary>
        /// PrintPillboxJustification sits in PrintPatient, while PrintChronicServiceJustification
        /// on the next field goes to PrintPharmacist. The two justification prints do not share a
        /// group.
        /// </summary>
        public readonly Guid PrintPillboxJustificationUniqueId = new Guid("D4C127D4-E223-47E3-9FB2-B0902EC27225");
        public readonly Guid PrintChronicServiceJustificationUniqueId = new Guid("953A3473-BA81-4004-9219-09EC0CBFC875");
        /// <summary>
        /// PrintRefillAuthorization is in PrintReceipts, the same group as the receipts and the
        /// schedule list.
        /// </summary>
        public readonly Guid PrintRefillAuthorizationUniqueId = new Guid("DEC508DC-4D1F-4D88-A219-A884468A6DF9");
        /// <summary>
        /// PrintTransferOut uses the Rx context alone and the TransferAdd group, the same group as
        /// the Transfer heading's add entries.
        /// </summary>
        public readonly Guid PrintTransferOutUniqueId = new Guid("251C4D90-F6E7-421B-8D1B-9462F48D6974");
        /// <summary>
        /// From PrintPatientAdvices to the end of the region, all seven entries are in
        /// ButtonCommandGroup.PrintPharmacist. Four of them keep Patient | Rx context.
        /// </summary>
        public readonly Guid PrintPatientAdvicesUniqueId = new Guid("7266D11C-EA2C-4033-B4D1-959857031E21");
        /// <summary>
        /// PrintLabResults, PrintCarePlan and PrintVaccinationForm (this field and the next two)
        /// each take a single context: LabTests, CarePlanNote and Vaccination respectively. Those
        /// are the same contexts used by the lab test, care plan and vaccine entries of the Others
        /// region.
        /// </summary>
        public readonly Guid PrintLabResultsUniqueId = new Guid("F2C06A51-2516-429F-AB50-7C4E68E0205C");
        public readonly Guid PrintCarePlanUniqueId = new Guid("0A9D343C-BC8A-4CF3-9B60-A3EA3876298C");
        public readonly Guid PrintVaccinationFormUniqueId = new Guid("DF79F279-E604-44BE-8F02-2022E2F1E95E");
        public readonly Guid PrintProfessionalCommunicationUniqueId = new Guid("4CB6105B-6D09-44CB-AD3C-FA5C11383777");
        /// <summary>
        /// PrintPatientFileNotes and PrintCustomLabel are also used in the professional services
        /// print region. There the same commands are filed under PrintThirdParty with
        /// ClinicalServices context instead of PrintPharmacist with Patient | Rx.
        /// </summary>
        public readonly Guid PrintPatientFileNotesUniqueId = new Guid("F6231B28-5DD4-483C-97ED-B6F2E6D1A09B");
        public readonly Guid PrintCustomLabelUniqueId = new Guid("22E2262E-8D42-4EFF-B597-B169B82F20C1");
        #endregion

        #region Professional services print menu ribbon buttons

        /// <summary>
        /// Professional services print heading, typed ButtonCommandType.PrintProfessionalService.
        /// All seven entries under it use ButtonCommandContext.ClinicalServices. The four receipt
        /// entries go to PrintReceipts and the other three to PrintThirdParty.
        /// </summary>
        public readonly Guid PrintProfessionalServicesMenuUniqueId = new Guid("8D808206-0200-4631-BAEB-56421383DBB8");
        /// <summary>
        /// Maps to ButtonCommandEnum.PrintReceipt, the same command as PrintReceiptsUniqueId in the
        /// Print region. The type and the ClinicalServices context are what keep the two entries
        /// apart in the array.
        /// </summary>
        public readonly Guid PrintProfessionalServicesReceiptsUniqueId = new Guid("5D430828-D599-4EC9-B083-B8A9E55FAAAE");
        public readonly Guid PrintProfessionalServicesIncomeTaxReceiptUniqueId = new Guid("79C5F94B-5454-40C7-88CC-D3C81B1E3018");
        public readonly Guid PrintProfessionalServicesReceiptAdvancedOptionUniqueId = new Guid("0BC94B78-93E2-490D-9A10-A6BFC7F8EB7A");
        public readonly Guid PrintProfessionalServicesReceiptPrintPreviewUniqueId = new Guid("74DB4CF8-935A-4C70-80D4-8AC634A786AA");
        /// <summary>
        /// PrintProfessionalServiceDocuments is the one command in this region that the Print
        /// region does not also use. The other six reuse Print-region commands.
        /// </summary>
        public readonly Guid PrintProfessionalServicesDocumentsUniqueId = new Guid("5A902ABD-02F5-4A55-9BE2-99BD6C1EE3A0");
        /// <summary>
        /// File notes and the custom label on the next field reuse the Print region's commands, but
        /// here they belong to PrintThirdParty rather than PrintPharmacist.
        /// </summary>
        public readonly Guid PrintProfessionalServicesPatientFileNotesUniqueId = new Guid("EAD77B46-7B9B-4872-A8FC-3144A1D577D7");
        public readonly Guid PrintProfessionalServicesCustomLabelUniqueId = new Guid("3DDE0448-F7F8-4F9A-A24C-D7FB2E3ED6C1");
        #endregion

        #region Therapeutic advisor menu ribbon buttons

        /// <summary>
        /// Therapeutic advisor heading. Its first five entries use group TherapeuticAdvisorRx with
        /// Rx context. The last three use TherapeuticAdvisorPatient with Patient context.
        /// </summary>
        public readonly Guid TherapeuticAdvisorMenuUniqueId = new Guid("C5B1A20D-488A-4ED9-A104-02BEBEC6EE6B");
        /// <summary>
        /// Each analysis comes as two commands, with and without Ehr, for both the Rx analysis here
        /// and the Patient analysis further down.
        /// </summary>
        public readonly Guid TherapeuticAdvisorAnalyzeRxUniqueId = new Guid("021DCE27-E8A6-4071-956F-1960EFA2949A");
        public readonly Guid TherapeuticAdvisorAnalyzeRxWithEhrUniqueId = new Guid("B4A93859-6963-4A6D-BCBA-A0474DE22C35");
        public readonly Guid TherapeuticAdvisorProductMonographUniqueId = new Guid("03552F88-AB53-427E-BBB1-94610611D0C6");
        /// <summary>
        /// The counselling sheet has a separate print command,
        /// TherapeuticAdvisorPrintCounsellingSheet, typed TherapeuticAdvisor rather than Print. Its
        /// entry therefore belongs to this heading's list and not to the Print entries.
        /// </summary>
        public readonly Guid TherapeuticAdvisorCounsellingSheetUniqueId = new Guid("34681BA7-C3A3-458F-9478-07F11A910062");
        public readonly Guid TherapeuticAdvisorPrintCounsellingSheetUniqueId = new Guid("D574350F-E1D3-436C-9944-BEFC02AED5E2");
        public readonly Guid TherapeuticAdvisorAnalyzePatientUniqueId = new Guid("9EB1E107-96B0-43F9-B728-E819BEEB35C3");
        public readonly Guid TherapeuticAdvisorAnalyzePatientWithEhrUniqueId = new Guid("679CD7EA-08BF-47A3-80C2-F4A490BB9403");
        /// <summary>
        /// The profile simulator closes the TherapeuticAdvisorPatient group with Patient context,
        /// next to the two patient analyses.
        /// </summary>
        public readonly Guid TherapeuticAdvisorProfileSimulatorUniqueId = new Guid("58E5C480-4507-461A-8B9F-A2123E78A26C");
        #endregion

        #region Professional services menu ribbon buttons

        /// <summary>
        /// Professional services heading. All twenty-five entries below use
        /// ButtonCommandContext.ClinicalServices. The group goes from ClinicalService (first four)
        /// to AdministrativeService (apply price through packaging fee) and back to ClinicalService
        /// for the last ten. Entries of one group therefore do not form a single contiguous block.
        /// </summary>
        public readonly Guid ProfessionalServicesMenuUniqueId = new Guid("CE495175-7694-4467-A676-166EA402E7B3");
        /// <summary>
        /// The add clinical service, RxConsultActionTemp, claim-only and old administrative service
        /// entries are the four ClinicalService entries before the administrative block. Each has
        /// its own command.
        /// </summary>
        public readonly Guid ProfessionalServicesAddClinicalServiceUniqueId = new Guid("2629E130-A8E5-4B61-A264-C1B08FEF15DA");
        public readonly Guid ProfessionalServicesAddClinicalServiceRxConsultActionTempUniqueId = new Guid("FF081726-592E-415F-8436-9DBE8C47A322");
        public readonly Guid ProfessionalServicesClinicalServiceClaimOnlyUniqueId = new Guid("88CC1C62-B880-4D94-BECC-A419FE6AEF1B");
        public readonly Guid ProfessionalServicesCreateOldAdministrativeServiceUniqueId = new Guid("578F6E85-E454-41B9-832E-7F3B85BBD10A");
        /// <summary>
        /// From here through PackagingFee, eleven entries are in
        /// ButtonCommandGroup.AdministrativeService. This block includes the resend trio that
        /// parallels the Rx region's resends, the intervention authorization code and the delete
        /// entry.
        /// </summary>
        public readonly Guid ProfessionalServicesApplyPriceUniqueId = new Guid("D47118FE-3873-4BE8-8D7D-B6D79B2F4F5E");
        public readonly Guid ProfessionalServicesModifyUniqueId = new Guid("30B85D5E-2E33-43B8-935C-07140A45C6C5");
        /// <summary>
        /// Parallels RxAddInterventionAuthorizationCode but uses its own command,
        /// ProfessionalServicesAddInterventionAuthorizationCode, and ClinicalServices context.
        /// </summary>
        public readonly Guid ProfessionalServicesAddInterventionAuthorizationCodeUniqueId = new Guid("BB224C98-E31D-41CE-B576-000271CA8551");
        public readonly Guid ProfessionalServicesResendClaimUniqueId = new Guid("7FA68CB3-2073-420B-89C6-5F9A7155BCD3");
        public readonly Guid ProfessionalServicesResendClaimWithOldRamqNumberUniqueId = new Guid("20489A92-645B-4B7A-827C-44D571D8268D");
        public readonly Guid ProfessionalServicesResendClaimNihbUniqueId = new Guid("6C30B976-F4D2-4E72-9200-93B1265ED82F");
        public readonly Guid ProfessionalServicesDeleteUniqueId = new Guid("BB8A1611-FD88-4D7C-86DB-65D9C84D76B7");
        public readonly Guid ProfessionalServicesPharmacologicalProfileTransmissionUniqueId = new Guid("FED1279F-1705-450F-ABC9-A4D61E2044D2");
        /// <summary>
        /// Vaccine administration here is a different command from VaccineAdd in the Others region.
        /// This one uses ClinicalServices context and the other uses Vaccination context.
        /// </summary>
        public readonly Guid ProfessionalServicesVaccineAdministrationUniqueId = new Guid("82148CB2-296F-4716-B757-A0CEAF122FC8");
        public readonly Guid ProfessionalServicesEmergencyTransportationUniqueId = new Guid("9AC35017-4520-4678-A5F1-86D3C57F857C");
        public readonly Guid ProfessionalServicesPackagingFeeUniqueId = new Guid("F69970DC-BAD2-48B9-B7E5-861775152BFF");
        /// <summary>
        /// From AdministrationTraining to PatientSupportProgram the group returns to
        /// ClinicalService. These ten entries come after the administrative block even though they
        /// share the first four entries' group.
        /// </summary>
        public readonly Guid ProfessionalServicesAdministrationTrainingUniqueId = new Guid("99CA30A8-05DB-4D04-B6C8-0053766B4FF2");
        public readonly Guid ProfessionalServicesAdministrationDrugTeachingUniqueId = new Guid("0B53FA2A-5DD1-4383-86E1-96047072DA8A");
        public readonly Guid ProfessionalServicesDeprescribingUniqueId = new Guid("8AC560E7-8E83-46E6-B5F9-80AD097B69A1");
        public readonly Guid ProfessionalServicesPalliativeCareClientSupportUniqueId = new Guid("A689619A-8A1F-4BBC-9AC0-35A5CCBC4FFF");
        public readonly Guid ProfessionalServicesClientSupportAfterHospitalizationUniqueId = new Guid("0C104B70-FB60-42A2-BAF5-00809136D2D0");
        public readonly Guid ProfessionalServicesEmergencyDrugAdministrationUniqueId = new Guid("BCCE9469-6A49-4377-9707-496642403B20");
        public readonly Guid ProfessionalServicesPharmaceuticalAssessmentOTCUniqueId = new Guid("EF2CD98B-73C3-4A39-AB5F-A044757D1495");
        public readonly Guid ProfessionalServicesOnCallServiceUniqueId = new Guid("F694B8EC-3439-4D8A-8555-707BF2457232");
        public readonly Guid ProfessionalServicesWaiverFeeForLateRegistrationUniqueId = new Guid("780AC772-15FD-4A7B-B82E-457A750166F5");
        public readonly Guid ProfessionalServicesPatientSupportProgramUniqueId = new Guid("F3F64517-B35A-450B-91BC-79D6FB3524D1");
        #endregion

        #region Pending transactions ribbon buttons
        /// <summary>
        /// Pending transactions has no heading entry. This single button carries its own type,
        /// group and context: PendingTransactions, PendingTransactions and PendingTransaction.
        /// </summary>
        public readonly Guid PendingTransactionsExecuteUniqueId = new Guid("972CD570-8C3E-4AD8-89BB-951A50C9FAF2");
        #endregion

        #region Others menu ribbon buttons

        /// <summary>
        /// Others heading, typed ButtonCommandType.Others. Entries declared in this region do not
        /// all use that type. The attach entries use Attach, the agenda-context appointment entries
        /// Agenda, time slots TimeSlots, and two virtual visit entries VirtualVisit. The
        /// per-context appointment, virtual visit, incident, task, lab, vaccine, care plan,
        /// notification and work order entries use Others.
        /// </summary>
        public readonly Guid OthersMenuUniqueId = new Guid("81941454-7767-4D53-8F7F-AD347012AE27");
        /// <summary>
        /// The four image-attach entries each have their own command, one per context: Patient, Rx,
        /// ClinicalServices and CarePlanNote.
        /// </summary>
        public readonly Guid AttachImagesPatientUniqueId = new Guid("B890F98B-314C-44D6-A7E7-605F65A27310");
        public readonly Guid AttachImagesRxUniqueId = new Guid("C427AD4F-E03B-425B-B62F-2CD2A2A91D15");
        public readonly Guid AttachImagesClinicalServiceUniqueId = new Guid("B9F44B4F-8EFC-4F57-BB8E-64AA093C7B61");
        public readonly Guid AttachImagesCarePlanNoteUniqueId = new Guid("6B76202E-92F0-4D27-80F9-5EF852431C5A");
        /// <summary>
        /// The three note-attach entries share ButtonCommandEnum.AttachNotes and differ only in
        /// Guid and context (Patient, Rx, ClinicalServices). Unlike images, notes have no
        /// CarePlanNote entry.
        /// </summary>
        public readonly Guid AttachNotesPatientUniqueId = new Guid("3AC2ECC3-8204-4166-8844-4F0442D04631");
        public readonly Guid AttachNotesRxUniqueId = new Guid("710EB46B-C38C-45EF-BD0D-81152AB9FBF5");
        public readonly Guid AttachNotesProfessionalServiceUniqueId = new Guid("32006A8C-467B-4ADB-8594-9EFA83B96AF7");
        /// <summary>
        /// CreateAppointment is used by five entries. This one has Agenda type, group and context.
        /// Four more declared below have Others type, one each for Patient, Rx, ClinicalServices
        /// and CarePlanNote. The Guid is what distinguishes which of the five is meant.
        /// </summary>
        public readonly Guid CreateAppointmentUniqueId = new Guid("B74087AB-1C30-4E49-A416-252F9117281F");
        /// <summary>
        /// DeleteAppointmentUniqueId maps to the command AgendaDeleteAppointment. The field names
        /// and command names in this region do not match one to one.
        /// </summary>
        public readonly Guid DeleteAppointmentUniqueId = new Guid("C60CDCFA-CCEF-4B41-B044-07A3212CCB00");
        /// <summary>
        /// The four per-context appointment ids (Patient, Rx, ClinicalService, CarePlanNote) all
        /// carry the Agenda group but Others type. Their entries follow AgendaPrint in the
        /// constructor.
        /// </summary>
        public readonly Guid CreateAppointmentPatientUniqueId = new Guid("ABE17827-77A5-44EF-BD1B-75193269C711");
        public readonly Guid CreateAppointmentRxUniqueId = new Guid("3256D692-EDE9-4D1B-BAE8-BAA921F5C449");
        public readonly Guid CreateAppointmentClinicalServiceUniqueId = new Guid("38B5F29B-54D5-4E62-A115-3D13AB962FF1");
        public readonly Guid CreateAppointmentCarePlanNoteUniqueId = new Guid("780FD219-152A-415C-A7B0-5D14AC37C575");
        /// <summary>
        /// Time slot creation and deletion use ButtonCommandType.TimeSlots, group TimeSlots and
        /// Agenda context.
        /// </summary>
        public readonly Guid CreateTimeSlotsUniqueId = new Guid("22A3782F-6040-4370-915A-F5C0D4B46EC6");
        public readonly Guid DeleteTimeSlotsUniqueId = new Guid("8AD98B98-FE98-49EE-8BB6-402448FF88F5");
        /// <summary>
        /// CreateVirtualVisit mirrors CreateAppointment: one Agenda-context entry typed
        /// VirtualVisit, plus four Others-typed entries for Patient, Rx, ClinicalServices and
        /// CarePlanNote. All five use ButtonCommandEnum.CreateVirtualVisit and group VirtualVisit.
        /// </summary>
        public readonly Guid CreateVirtualVisitUniqueId = new Guid("F661274D-453B-4813-804C-E5C4A87B1A64");
        public readonly Guid CreateVirtualVisitPatientUniqueId = new Guid("1E7B2E48-84D9-42C8-9F9F-099355B64334");
        public readonly Guid CreateVirtualVisitRxUniqueId = new Guid("BB99FC3F-6F89-45E4-9097-7B91989AF7BE");
        public readonly Guid CreateVirtualVisitClinicalServiceUniqueId = new Guid("6DE0061E-89F0-4611-A5E8-5B06BE9573AA");
        public readonly Guid CreateVirtualVisitCarePlanNoteUniqueId = new Guid("520DCCD7-6296-4530-86F8-75C9307786BE");
        /// <summary>
        /// AgendaPrint is declared after the virtual visit fields, but the constructor inserts its
        /// entry right after DeleteAppointment. The array follows the constructor's list order, not
        /// the field order.
        /// </summary>
        public readonly Guid AgendaPrintUniqueId = new Guid("8F47B4AE-4F95-4EE8-BA16-34B9675C47E2");
        /// <summary>
        /// VirtualVisitPatientInvitation's entry is likewise placed directly after the
        /// Agenda-context CreateVirtualVisit entry, ahead of the four per-context virtual visit
        /// entries.
        /// </summary>
        public readonly Guid VirtualVisitPatientInvitationUniqueId = new Guid("36E46BC7-45D3-448C-B457-81C5C6C90411");
        /// <summary>
        /// Both incident ids map to ButtonCommandEnum.IncidentCreate and are split by Patient
        /// versus Rx context.
        /// </summary>
        public readonly Guid IncidentCreateUniqueId = new Guid("B24B8A1C-9591-4922-8F9A-E9B5D91C4195");
        public readonly Guid IncidentRxCreateUniqueId = new Guid("FB5CA6A2-FF1C-4C66-9EB0-0CB2DBB31F55");
        /// <summary>
        /// Three task entries share CreateTaskItem, with Patient, CarePlanNote and Rx contexts in
        /// that order in the constructor.
        /// </summary>
        public readonly Guid CreateTaskItemUniqueId = new Guid("E2AF34E8-8671-4935-83D5-EF68572788C2");
        public readonly Guid CreateTaskItemCarePlanNoteUniqueId = new Guid("7E647AB9-6AD9-4CBD-8FBE-222528A850B2");
        public readonly Guid CreateTaskItemRxUniqueId = new Guid("80FE8BF4-4877-45CD-968C-1BD19A32A0D1");
        /// <summary>
        /// LabTestCreate appears three times, with LabTests, Rx and ClinicalServices contexts. Only
        /// the Guid and the context separate these entries.
        /// </summary>
        public readonly Guid LabTestCreateUniqueId = new Guid("950D2A5C-194F-4F8A-ABED-A7D64D3D44C2");
        public readonly Guid LabTestRxCreateUniqueId = new Guid("94F075E2-9E45-45BD-BEB8-415DA30EE871");
        public readonly Guid LabTestCLinicalServiceCreateUniqueId = new Guid("F877175B-76B1-45D3-ABF1-E3AE06A03279");
        /// <summary>
        /// Reference ranges, lab test management and DsqLabResults are LabTests-context entries in
        /// the LabTest group, alongside the LabTests-context create entry. PrintLabResults in the
        /// Print region uses the same LabTests context.
        /// </summary>
        public readonly Guid ManagePatientLabReferenceRangesUniqueId = new Guid("AED4D2C2-D3D5-46B0-90D8-B512FBE29DE1");
        public readonly Guid ManageLabTestUniqueId = new Guid("07A93666-304D-4119-97F0-949434C02D47");
        public readonly Guid DsqLabResultsUniqueId = new Guid("1DE63CCA-8B4D-432E-98EA-9DB0F28001AD");
        /// <summary>
        /// VaccineAdd is the only entry in group Vaccination. Its Vaccination context is shared
        /// with PrintVaccinationForm.
        /// </summary>
        public readonly Guid VaccineAddUniqueId = new Guid("ADCABCEC-C5B7-4A3F-867E-FDF3C7838D35");
        /// <summary>
        /// The four care plan entries share group and context CarePlanNote. Creating a plan,
        /// creating a note, deleting a note and managing each have a distinct command.
        /// </summary>
        public readonly Guid CarePlanCreateUniqueId = new Guid("CA13A635-3FBA-4DD6-9DD8-E3DC7BB449E4");
        public readonly Guid CarePlanNoteCreateUniqueId = new Guid("DDC4A34B-4EDF-44C0-9EFA-2119A21B494D");
        public readonly Guid CarePlanNoteDeleteUniqueId = new Guid("2852CC6C-EC3E-4E95-97E8-3249A3A333C8");
        public readonly Guid CarePlanManageUniqueId = new Guid("CB4A16BE-4EC3-44E1-891B-0B868EC90464");
        /// <summary>
        /// NotificationSend is a Patient-context entry and the only one in the Notification group.
        /// </summary>
        public readonly Guid NotificationSendUniqueId = new Guid("2CAAF9A2-CAC4-4898-AC20-E6F3A2549CE3");
        /// <summary>
        /// Work order create, update and copy use context WorkOrders and group WorkOrder. Each has
        /// its own command.
        /// </summary>
        public readonly Guid WorkOrderCreateUniqueId = new Guid("4B65A42F-E11E-4116-8EA6-F98F971E8C85");
        public readonly Guid WorkOrderUpdateUniqueId = new Guid("7B74866B-BF28-4EB9-B03E-7CB89F163BAA");
        public readonly Guid WorkOrderCopyUniqueId = new Guid("8EAEE9A7-D985-4CFD-8180-56D081415862");
        #endregion

        #region Messages menu ribbon buttons

        /// <summary>
        /// Messages heading. The entries below mix two groups, Messages and Fax, and two contexts,
        /// Messages and PatientMessages. The three InPatientFile entries are the ones with
        /// PatientMessages context.
        /// </summary>
        public readonly Guid MessagesMenuUniqueId = new Guid("9F9E0AB1-9EF4-409F-9AE1-3B4AB10D9ED0");
        public readonly Guid MessagesContactsUniqueId = new Guid("DF7FE8E5-5974-42AF-98B9-6C4DF8BD7529");
        /// <summary>
        /// MessagesNewFax and both ApplyActionOnFax entries are in group Fax.
        /// MessagesDeleteInPatientFile also goes to Fax, while plain MessagesDelete stays in
        /// Messages.
        /// </summary>
        public readonly Guid MessagesNewFaxUniqueId = new Guid("FE729BCE-7D03-4FAA-B5C3-669B00348436");
        public readonly Guid MessagesAttachPatientUniqueId = new Guid("B4C3FCB9-9ED0-4B3F-830B-2222FB436381");
        public readonly Guid MessagesRemovePatientLinkUniqueId = new Guid("1ED865DF-166F-4161-8194-97637E318CF9");
        /// <summary>
        /// Each InPatientFile entry has its own command, for example
        /// MessagesRemovePatientLinkInPatientFile. It does not reuse the plain command with another
        /// context, as the AttachNotes and CreateAppointment entries do.
        /// </summary>
        public readonly Guid MessagesRemovePatientLinkInPatientFileUniqueId = new Guid("60BCAAB5-E3CD-4ABE-830C-EB5FB07EAB95");
        public readonly Guid MessagesDeleteUniqueId = new Guid("652FEF62-C09B-40C0-86DB-56E3E9DF8C48");
        public readonly Guid MessagesDeleteInPatientFileUniqueId = new Guid("F13B49CD-6F4E-43EC-8DEF-F57F385E7601");
        public readonly Guid MessagesEditUniqueId = new Guid("900E1146-FC6E-469B-80F7-9974AA4E4345");
        public readonly Guid MessagesApplyActionOnFaxUniqueId = new Guid("2F716877-3808-45DC-806A-757B5EA21D8B");
        public readonly Guid MessagesApplyActionOnFaxInPatientFileUniqueId = new Guid("9E7EF48F-ED85-49EB-AA53-E644301652D1");
        #endregion

        /// <summary>
        /// Appends the ribbon's buttons to the hard-coded list. A menu entry (ButtonCommand None)
        /// only carries the menu's image and key tip; each other entry is shown by default and
        /// enabled in the context of the screen that registers its command.
        /// </summary>
        public ButtonHardCodedCollection()
        {
            // Enumerable.Concat yields the existing ButtonArray items first and the new ones after
            // them. ToArray runs that lazy sequence in full before the assignment, so the old
            // array is read completely before the reference is replaced. ButtonArray must be
            // non-null here, since Concat throws ArgumentNullException on a null source. Items
            // already present are not compared with these ids, so a Guid appearing in both would
            // end up in the array twice.
            ButtonArray = ButtonArray.Concat(new[]
            {
                // Patient menu
                RibbonButton(PatientMenuUniqueId, ButtonCommandEnum.None, ButtonCommandType.Patient, ButtonCommandGroup.None, ButtonCommandContext.None),
                RibbonButton(PatientCreateUniqueId, ButtonCommandEnum.PatientCreate, ButtonCommandType.Patient, ButtonCommandGroup.PatientFile, ButtonCommandContext.Patient),
                RibbonButton(PatientCopyUniqueId, ButtonCommandEnum.PatientCopy, ButtonCommandType.Patient, ButtonCommandGroup.PatientFile, ButtonCommandContext.Patient),
                RibbonButton(PatientMergeUniqueId, ButtonCommandEnum.PatientMerge, ButtonCommandType.Patient, ButtonCommandGroup.PatientFile, ButtonCommandContext.Patient),
                RibbonButton(PatientUnmergeUniqueId, ButtonCommandEnum.PatientUnmerge, ButtonCommandType.Patient, ButtonCommandGroup.PatientFile, ButtonCommandContext.Patient),
                RibbonButton(PatientDeleteUniqueId, ButtonCommandEnum.PatientDelete, ButtonCommandType.Patient, ButtonCommandGroup.PatientFile, ButtonCommandContext.Patient),
                RibbonButton(PatientAddCoverageUniqueId, ButtonCommandEnum.PatientAddCoverage, ButtonCommandType.Patient, ButtonCommandGroup.Add, ButtonCommandContext.Patient),
                RibbonButton(PatientAddAllergyUniqueId, ButtonCommandEnum.PatientAddAllergy, ButtonCommandType.Patient, ButtonCommandGroup.Add, ButtonCommandContext.Patient),
                RibbonButton(PatientAddMedicalConditionUniqueId, ButtonCommandEnum.PatientAddMedicalCondition, ButtonCommandType.Patient, ButtonCommandGroup.Add, ButtonCommandContext.Patient),
                RibbonButton(PatientAddConsentUniqueId, ButtonCommandEnum.PatientAddConsent, ButtonCommandType.Patient, ButtonCommandGroup.Add, ButtonCommandContext.Patient),
                RibbonButton(PatientAddPictureUniqueId, ButtonCommandEnum.PatientAddPicture, ButtonCommandType.Patient, ButtonCommandGroup.Add, ButtonCommandContext.Patient),
                RibbonButton(PatientAddCustomizedOptionsUniqueId, ButtonCommandEnum.PatientAddCustomizedOptions, ButtonCommandType.Patient, ButtonCommandGroup.Add, ButtonCommandContext.Patient),
                RibbonButton(PatientAddPillboxJustificationUniqueId, ButtonCommandEnum.PatientAddPillboxJustification, ButtonCommandType.Patient, ButtonCommandGroup.Add, ButtonCommandContext.Patient),
                RibbonButton(PatientAddChronicServiceJustificationUniqueId, ButtonCommandEnum.PatientAddChronicServiceJustification, ButtonCommandType.Patient, ButtonCommandGroup.Add, ButtonCommandContext.Patient),
                RibbonButton(PatientAddGroupUniqueId, ButtonCommandEnum.PatientAddGroup, ButtonCommandType.Patient, ButtonCommandGroup.Add, ButtonCommandContext.Patient),
                RibbonButton(PatientAddPreAuthorizedRefillsUniqueId, ButtonCommandEnum.PatientAddPreAuthorizedRefills, ButtonCommandType.Patient, ButtonCommandGroup.Add, ButtonCommandContext.Patient),
                RibbonButton(PatientAddPreAuthorizedRefillsPSUniqueId, ButtonCommandEnum.PatientAddPreAuthorizedRefillsPS, ButtonCommandType.Patient, ButtonCommandGroup.Add, ButtonCommandContext.Patient),
                // Prescription menu
                RibbonButton(RxMenuUniqueId, ButtonCommandEnum.None, ButtonCommandType.Rx, ButtonCommandGroup.None, ButtonCommandContext.None),
                RibbonButton(RxCreateWrittenUniqueId, ButtonCommandEnum.RxCreateWritten, ButtonCommandType.Rx, ButtonCommandGroup.CreateRx, ButtonCommandContext.Rx),
                RibbonButton(RxCreateDeferredWrittenUniqueId, ButtonCommandEnum.RxCreateDeferredWritten, ButtonCommandType.Rx, ButtonCommandGroup.CreateRx, ButtonCommandContext.Rx),
                RibbonButton(RxCreateVerbalUniqueId, ButtonCommandEnum.RxCreateVerbal, ButtonCommandType.Rx, ButtonCommandGroup.CreateRx, ButtonCommandContext.Rx),
                RibbonButton(RxCreateDeferredVerbalUniqueId, ButtonCommandEnum.RxCreateDeferredVerbal, ButtonCommandType.Rx, ButtonCommandGroup.CreateRx, ButtonCommandContext.Rx),
                RibbonButton(RxCreateOtcUniqueId, ButtonCommandEnum.RxCreateOtc, ButtonCommandType.Rx, ButtonCommandGroup.CreateRx, ButtonCommandContext.Rx),
                RibbonButton(RxCreateReferenceUniqueId, ButtonCommandEnum.RxCreateReference, ButtonCommandType.Rx, ButtonCommandGroup.CreateRx, ButtonCommandContext.Rx),
                RibbonButton(RxCopyUniqueId, ButtonCommandEnum.RxCopy, ButtonCommandType.Rx, ButtonCommandGroup.CreateRx, ButtonCommandContext.Rx),
                RibbonButton(RxCopyAsDeferredUniqueId, ButtonCommandEnum.RxCopyAsDeferred, ButtonCommandType.Rx, ButtonCommandGroup.CreateRx, ButtonCommandContext.Rx),
                RibbonButton(RxImportFromLinkedPharmaciesUniqueId, ButtonCommandEnum.RxImportFromLinkedPharmacies, ButtonCommandType.Rx, ButtonCommandGroup.CreateRx, ButtonCommandContext.Rx),
                RibbonButton(RxRefillUniqueId, ButtonCommandEnum.RxRefill, ButtonCommandType.Rx, ButtonCommandGroup.Refill, ButtonCommandContext.Rx),
                RibbonButton(RxRefillWithChangesUniqueId, ButtonCommandEnum.RxRefillWithChanges, ButtonCommandType.Rx, ButtonCommandGroup.Refill, ButtonCommandContext.Rx),
                RibbonButton(RxAddInterventionAuthorizationCodeUniqueId, ButtonCommandEnum.RxAddInterventionAuthorizationCode, ButtonCommandType.Rx, ButtonCommandGroup.RxManagement, ButtonCommandContext.Rx),
                RibbonButton(RxAddAuthorizationCodeUniqueId, ButtonCommandEnum.RxAddAuthorizationCode, ButtonCommandType.Rx, ButtonCommandGroup.RxManagement, ButtonCommandContext.Rx),
                RibbonButton(RxResendClaimUniqueId, ButtonCommandEnum.RxResendClaim, ButtonCommandType.Rx, ButtonCommandGroup.RxManagement, ButtonCommandContext.Rx),
                RibbonButton(RxResendClaimWithOldRamqNumberUniqueId, ButtonCommandEnum.RxResendClaimWithOldRamqNumber, ButtonCommandType.Rx, ButtonCommandGroup.RxManagement, ButtonCommandContext.Rx),
                RibbonButton(RxResendClaimNihbUniqueId, ButtonCommandEnum.RxResendClaimNihb, ButtonCommandType.Rx, ButtonCommandGroup.RxManagement, ButtonCommandContext.Rx),
                RibbonButton(RxDispenseInSpecializedPackagingUniqueId, ButtonCommandEnum.RxDispenseInSpecializedPackaging, ButtonCommandType.Rx, ButtonCommandGroup.RxManagement, ButtonCommandContext.Rx),
                RibbonButton(RxResendToPillCounterUniqueId, ButtonCommandEnum.RxResendToPillCounter, ButtonCommandType.Rx, ButtonCommandGroup.RxManagement, ButtonCommandContext.Rx),
                RibbonButton(RxStopUniqueId, ButtonCommandEnum.RxStop, ButtonCommandType.Rx, ButtonCommandGroup.RxManagement, ButtonCommandContext.Rx),
                RibbonButton(RxReactivateStoppedUniqueId, ButtonCommandEnum.RxReactivateStopped, ButtonCommandType.Rx, ButtonCommandGroup.RxManagement, ButtonCommandContext.Rx),
                RibbonButton(RxManageInBatchUniqueId, ButtonCommandEnum.RxManageInBatch, ButtonCommandType.Rx, ButtonCommandGroup.RxManagement, ButtonCommandContext.Rx),
                RibbonButton(RxDeleteUniqueId, ButtonCommandEnum.RxDelete, ButtonCommandType.Rx, ButtonCommandGroup.RxManagement, ButtonCommandContext.Rx),
                RibbonButton(RxDeleteDispenseUniqueId, ButtonCommandEnum.RxDeleteDispense, ButtonCommandType.Rx, ButtonCommandGroup.RxManagement, ButtonCommandContext.Rx),
                RibbonButton(RxSendDispenseToAccountUniqueId, ButtonCommandEnum.RxSendDispenseToAccount, ButtonCommandType.Rx, ButtonCommandGroup.RxManagement, ButtonCommandContext.Rx),
                RibbonButton(RxBalanceOwingUniqueId, ButtonCommandEnum.RxBalanceOwing, ButtonCommandType.Rx, ButtonCommandGroup.Others, ButtonCommandContext.Rx),
                RibbonButton(RxSignedOffUniqueId, ButtonCommandEnum.RxSignedOff, ButtonCommandType.Rx, ButtonCommandGroup.Others, ButtonCommandContext.Rx),
                RibbonButton(RxMoveUniqueId, ButtonCommandEnum.RxMove, ButtonCommandType.Rx, ButtonCommandGroup.Others, ButtonCommandContext.Rx),
                RibbonButton(RxManageProviderUniqueId, ButtonCommandEnum.RxManageProvider, ButtonCommandType.Rx, ButtonCommandGroup.Others, ButtonCommandContext.Rx),
                RibbonButton(RxEhrImportLocallyUniqueId, ButtonCommandEnum.RxEhrImportLocally, ButtonCommandType.Rx, ButtonCommandGroup.Ehr, ButtonCommandContext.Rx),
                RibbonButton(RxEhrRefuseToDispenseUniqueId, ButtonCommandEnum.RxEhrRefuseToDispense, ButtonCommandType.Rx, ButtonCommandGroup.Ehr, ButtonCommandContext.Rx),
                RibbonButton(RxEhrSubmitDispenseUniqueId, ButtonCommandEnum.RxEhrSubmitDispense, ButtonCommandType.Rx, ButtonCommandGroup.Ehr, ButtonCommandContext.Rx),
                RibbonButton(RxEhrPrescribeUniqueId, ButtonCommandEnum.RxEhrPrescribe, ButtonCommandType.Rx, ButtonCommandGroup.Ehr, ButtonCommandContext.Rx),
                RibbonButton(RxEhrAdaptRenewUniqueId, ButtonCommandEnum.RxEhrAdaptRenew, ButtonCommandType.Rx, ButtonCommandGroup.Ehr, ButtonCommandContext.Rx),
                RibbonButton(RxPatientPortalAcceptRequestUniqueId, ButtonCommandEnum.RxPatientPortalAcceptRequest, ButtonCommandType.Rx, ButtonCommandGroup.PatientPortal, ButtonCommandContext.Rx),
                RibbonButton(RxPatientPortalAcceptRequestWithoutRefillUniqueId, ButtonCommandEnum.RxPatientPortalAcceptRequestWithoutRefill, ButtonCommandType.Rx, ButtonCommandGroup.PatientPortal, ButtonCommandContext.Rx),
                RibbonButton(RxPatientPortalDeclineRequestUniqueId, ButtonCommandEnum.RxPatientPortalDeclineRequest, ButtonCommandType.Rx, ButtonCommandGroup.PatientPortal, ButtonCommandContext.Rx),
                RibbonButton(RxPatientPortalSendReadyToPickupUniqueId, ButtonCommandEnum.RxPatientPortalSendReadyToPickup, ButtonCommandType.Rx, ButtonCommandGroup.PatientPortal, ButtonCommandContext.Rx),
                RibbonButton(RxPatientPortalPrintRefillAuthorizationUniqueId, ButtonCommandEnum.RxPatientPortalPrintRefillAuthorization, ButtonCommandType.Rx, ButtonCommandGroup.PatientPortal, ButtonCommandContext.Rx),
                RibbonButton(RxPatientPortalAddClinicalServiceUniqueId, ButtonCommandEnum.RxPatientPortalAddClinicalService, ButtonCommandType.Rx, ButtonCommandGroup.PatientPortal, ButtonCommandContext.Rx),
                // Transfer menu
                RibbonButton(TransferMenuUniqueId, ButtonCommandEnum.None, ButtonCommandType.Transfer, ButtonCommandGroup.None, ButtonCommandContext.None),
                RibbonButton(TransferOutUniqueId, ButtonCommandEnum.TransferOut, ButtonCommandType.Transfer, ButtonCommandGroup.TransferAdd, ButtonCommandContext.Rx),
                RibbonButton(TransferInCreateNewRxUniqueId, ButtonCommandEnum.TransferInCreateNewRx, ButtonCommandType.Transfer, ButtonCommandGroup.TransferAdd, ButtonCommandContext.Rx),
                RibbonButton(TransferInAddToExistingRxUniqueId, ButtonCommandEnum.TransferInAddToExistingRx, ButtonCommandType.Transfer, ButtonCommandGroup.TransferAdd, ButtonCommandContext.Rx),
                RibbonButton(TransferDeleteTransferInUniqueId, ButtonCommandEnum.TransferDeleteTransferIn, ButtonCommandType.Transfer, ButtonCommandGroup.TransferDelete, ButtonCommandContext.Rx),
                RibbonButton(TransferDeleteTransferOutUniqueId, ButtonCommandEnum.TransferDeleteTransferOut, ButtonCommandType.Transfer, ButtonCommandGroup.TransferDelete, ButtonCommandContext.Rx),
                // Print menu
                RibbonButton(PrintMenuUniqueId, ButtonCommandEnum.None, ButtonCommandType.Print, ButtonCommandGroup.None, ButtonCommandContext.None),
                RibbonButton(PrintLabelUniqueId, ButtonCommandEnum.PrintLabel, ButtonCommandType.Print, ButtonCommandGroup.PrintPatient, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintPatientLabelUniqueId, ButtonCommandEnum.PrintPatientLabel, ButtonCommandType.Print, ButtonCommandGroup.PrintPatient, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintPrescriptionListUniqueId, ButtonCommandEnum.PrintPrescriptionList, ButtonCommandType.Print, ButtonCommandGroup.PrintPatient, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintMedicationCardUniqueId, ButtonCommandEnum.PrintMedicationCard, ButtonCommandType.Print, ButtonCommandGroup.PrintPatient, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintCompliancePackUniqueId, ButtonCommandEnum.PrintCompliancePack, ButtonCommandType.Print, ButtonCommandGroup.PrintPatient, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintCompliancePackFromPatientCompliancePackTabUniqueId, ButtonCommandEnum.PrintCompliancePack, ButtonCommandType.Print, ButtonCommandGroup.PrintPatient, ButtonCommandContext.CompliancePack),
                RibbonButton(PrintScheduleListUniqueId, ButtonCommandEnum.PrintScheduleList, ButtonCommandType.Print, ButtonCommandGroup.PrintReceipts, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintCompoundBreakdownUniqueId, ButtonCommandEnum.PrintCompoundBreakdown, ButtonCommandType.Print, ButtonCommandGroup.PrintPatient, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintDeliveryFormUniqueId, ButtonCommandEnum.PrintDeliveryForm, ButtonCommandType.Print, ButtonCommandGroup.PrintThirdParty, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintReceiptsUniqueId, ButtonCommandEnum.PrintReceipt, ButtonCommandType.Print, ButtonCommandGroup.PrintReceipts, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintIncomeTaxReceiptUniqueId, ButtonCommandEnum.PrintIncomeTaxReceipt, ButtonCommandType.Print, ButtonCommandGroup.PrintReceipts, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintReceiptAdvancedOptionUniqueId, ButtonCommandEnum.PrintReceiptAdvancedOption, ButtonCommandType.Print, ButtonCommandGroup.PrintReceipts, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintReceiptPrintPreviewUniqueId, ButtonCommandEnum.PrintReceiptPrintPreview, ButtonCommandType.Print, ButtonCommandGroup.PrintReceipts, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintFilingCardUniqueId, ButtonCommandEnum.PrintFilingCard, ButtonCommandType.Print, ButtonCommandGroup.PrintPatient, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintFilingCardNarcoticUniqueId, ButtonCommandEnum.PrintFilingCardNarcotic, ButtonCommandType.Print, ButtonCommandGroup.PrintPatient, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintFilingCardTransferUniqueId, ButtonCommandEnum.PrintFilingCardTransfer, ButtonCommandType.Print, ButtonCommandGroup.PrintPatient, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintFilingCardVerbalUniqueId, ButtonCommandEnum.PrintFilingCardVerbal, ButtonCommandType.Print, ButtonCommandGroup.PrintPatient, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintFilingCardSignedUniqueId, ButtonCommandEnum.PrintFilingCardSigned, ButtonCommandType.Print, ButtonCommandGroup.PrintPatient, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintFilingCardPharmaceuticalAssessmentOTCUniqueId, ButtonCommandEnum.PrintFilingCardPharmaceuticalAssessmentOTC, ButtonCommandType.Print, ButtonCommandGroup.PrintPatient, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintCompliancePackPreparationUniqueId, ButtonCommandEnum.PrintCompliancePackPreparation, ButtonCommandType.Print, ButtonCommandGroup.PrintPatient, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintCompliancePackPreparationFromPatientCompliancePackTabUniqueId, ButtonCommandEnum.PrintCompliancePackPreparation, ButtonCommandType.Print, ButtonCommandGroup.PrintPatient, ButtonCommandContext.CompliancePack),
                RibbonButton(PrintCompoundPreparationSheetUniqueId, ButtonCommandEnum.PrintCompoundPreparationSheet, ButtonCommandType.Print, ButtonCommandGroup.PrintPatient, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintAuthorizationCodeRequestUniqueId, ButtonCommandEnum.PrintAuthorizationCodeRequest, ButtonCommandType.Print, ButtonCommandGroup.PrintPatient, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintAuthorizationCodeRequestForSpecificProductUniqueId, ButtonCommandEnum.PrintAuthorizationCodeRequestForSpecificProduct, ButtonCommandType.Print, ButtonCommandGroup.PrintPatient, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintMedicationAdministrationRecordUniqueId, ButtonCommandEnum.PrintMedicationAdministrationRecord, ButtonCommandType.Print, ButtonCommandGroup.PrintPatient, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintPillboxJustificationUniqueId, ButtonCommandEnum.PrintPillboxJustification, ButtonCommandType.Print, ButtonCommandGroup.PrintPatient, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintChronicServiceJustificationUniqueId, ButtonCommandEnum.PrintChronicServiceJustification, ButtonCommandType.Print, ButtonCommandGroup.PrintPharmacist, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintRefillAuthorizationUniqueId, ButtonCommandEnum.PrintRefillAuthorization, ButtonCommandType.Print, ButtonCommandGroup.PrintReceipts, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintTransferOutUniqueId, ButtonCommandEnum.PrintTransferOut, ButtonCommandType.Print, ButtonCommandGroup.TransferAdd, ButtonCommandContext.Rx),
                RibbonButton(PrintPatientAdvicesUniqueId, ButtonCommandEnum.PrintPatientAdvices, ButtonCommandType.Print, ButtonCommandGroup.PrintPharmacist, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintLabResultsUniqueId, ButtonCommandEnum.PrintLabResults, ButtonCommandType.Print, ButtonCommandGroup.PrintPharmacist, ButtonCommandContext.LabTests),
                RibbonButton(PrintCarePlanUniqueId, ButtonCommandEnum.PrintCarePlan, ButtonCommandType.Print, ButtonCommandGroup.PrintPharmacist, ButtonCommandContext.CarePlanNote),
                RibbonButton(PrintVaccinationFormUniqueId, ButtonCommandEnum.PrintVaccinationForm, ButtonCommandType.Print, ButtonCommandGroup.PrintPharmacist, ButtonCommandContext.Vaccination),
                RibbonButton(PrintProfessionalCommunicationUniqueId, ButtonCommandEnum.PrintProfessionalCommunication, ButtonCommandType.Print, ButtonCommandGroup.PrintPharmacist, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintPatientFileNotesUniqueId, ButtonCommandEnum.PrintPatientFileNotes, ButtonCommandType.Print, ButtonCommandGroup.PrintPharmacist, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                RibbonButton(PrintCustomLabelUniqueId, ButtonCommandEnum.PrintCustomLabel, ButtonCommandType.Print, ButtonCommandGroup.PrintPharmacist, ButtonCommandContext.Patient | ButtonCommandContext.Rx),
                // Professional services print menu
                RibbonButton(PrintProfessionalServicesMenuUniqueId, ButtonCommandEnum.None, ButtonCommandType.PrintProfessionalService, ButtonCommandGroup.None, ButtonCommandContext.None),
                RibbonButton(PrintProfessionalServicesReceiptsUniqueId, ButtonCommandEnum.PrintReceipt, ButtonCommandType.PrintProfessionalService, ButtonCommandGroup.PrintReceipts, ButtonCommandContext.ClinicalServices),
                RibbonButton(PrintProfessionalServicesIncomeTaxReceiptUniqueId, ButtonCommandEnum.PrintIncomeTaxReceipt, ButtonCommandType.PrintProfessionalService, ButtonCommandGroup.PrintReceipts, ButtonCommandContext.ClinicalServices),
                RibbonButton(PrintProfessionalServicesReceiptAdvancedOptionUniqueId, ButtonCommandEnum.PrintReceiptAdvancedOption, ButtonCommandType.PrintProfessionalService, ButtonCommandGroup.PrintReceipts, ButtonCommandContext.ClinicalServices),
                RibbonButton(PrintProfessionalServicesReceiptPrintPreviewUniqueId, ButtonCommandEnum.PrintReceiptPrintPreview, ButtonCommandType.PrintProfessionalService, ButtonCommandGroup.PrintReceipts, ButtonCommandContext.ClinicalServices),
                RibbonButton(PrintProfessionalServicesDocumentsUniqueId, ButtonCommandEnum.PrintProfessionalServiceDocuments, ButtonCommandType.PrintProfessionalService, ButtonCommandGroup.PrintThirdParty, ButtonCommandContext.ClinicalServices),
                RibbonButton(PrintProfessionalServicesPatientFileNotesUniqueId, ButtonCommandEnum.PrintPatientFileNotes, ButtonCommandType.PrintProfessionalService, ButtonCommandGroup.PrintThirdParty, ButtonCommandContext.ClinicalServices),
                RibbonButton(PrintProfessionalServicesCustomLabelUniqueId, ButtonCommandEnum.PrintCustomLabel, ButtonCommandType.PrintProfessionalService, ButtonCommandGroup.PrintThirdParty, ButtonCommandContext.ClinicalServices),
                // Therapeutic advisor menu
                RibbonButton(TherapeuticAdvisorMenuUniqueId, ButtonCommandEnum.None, ButtonCommandType.TherapeuticAdvisor, ButtonCommandGroup.None, ButtonCommandContext.None),
                RibbonButton(TherapeuticAdvisorAnalyzeRxUniqueId, ButtonCommandEnum.TherapeuticAdvisorAnalyzeRx, ButtonCommandType.TherapeuticAdvisor, ButtonCommandGroup.TherapeuticAdvisorRx, ButtonCommandContext.Rx),
                RibbonButton(TherapeuticAdvisorAnalyzeRxWithEhrUniqueId, ButtonCommandEnum.TherapeuticAdvisorAnalyzeRxWithEhr, ButtonCommandType.TherapeuticAdvisor, ButtonCommandGroup.TherapeuticAdvisorRx, ButtonCommandContext.Rx),
                RibbonButton(TherapeuticAdvisorProductMonographUniqueId, ButtonCommandEnum.TherapeuticAdvisorProductMonograph, ButtonCommandType.TherapeuticAdvisor, ButtonCommandGroup.TherapeuticAdvisorRx, ButtonCommandContext.Rx),
                RibbonButton(TherapeuticAdvisorCounsellingSheetUniqueId, ButtonCommandEnum.TherapeuticAdvisorCounsellingSheet, ButtonCommandType.TherapeuticAdvisor, ButtonCommandGroup.TherapeuticAdvisorRx, ButtonCommandContext.Rx),
                RibbonButton(TherapeuticAdvisorPrintCounsellingSheetUniqueId, ButtonCommandEnum.TherapeuticAdvisorPrintCounsellingSheet, ButtonCommandType.TherapeuticAdvisor, ButtonCommandGroup.TherapeuticAdvisorRx, ButtonCommandContext.Rx),
                RibbonButton(TherapeuticAdvisorAnalyzePatientUniqueId, ButtonCommandEnum.TherapeuticAdvisorAnalyzePatient, ButtonCommandType.TherapeuticAdvisor, ButtonCommandGroup.TherapeuticAdvisorPatient, ButtonCommandContext.Patient),
                RibbonButton(TherapeuticAdvisorAnalyzePatientWithEhrUniqueId, ButtonCommandEnum.TherapeuticAdvisorAnalyzePatientWithEhr, ButtonCommandType.TherapeuticAdvisor, ButtonCommandGroup.TherapeuticAdvisorPatient, ButtonCommandContext.Patient),
                RibbonButton(TherapeuticAdvisorProfileSimulatorUniqueId, ButtonCommandEnum.TherapeuticAdvisorProfileSimulator, ButtonCommandType.TherapeuticAdvisor, ButtonCommandGroup.TherapeuticAdvisorPatient, ButtonCommandContext.Patient),
                // Professional services menu
                RibbonButton(ProfessionalServicesMenuUniqueId, ButtonCommandEnum.None, ButtonCommandType.ProfessionalService, ButtonCommandGroup.None, ButtonCommandContext.None),
                RibbonButton(ProfessionalServicesAddClinicalServiceUniqueId, ButtonCommandEnum.ProfessionalServicesAddClinicalService, ButtonCommandType.ProfessionalService, ButtonCommandGroup.ClinicalService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesAddClinicalServiceRxConsultActionTempUniqueId, ButtonCommandEnum.ProfessionalServicesAddClinicalServiceRxConsultActionTemp, ButtonCommandType.ProfessionalService, ButtonCommandGroup.ClinicalService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesClinicalServiceClaimOnlyUniqueId, ButtonCommandEnum.ProfessionalServicesClinicalServiceClaimOnly, ButtonCommandType.ProfessionalService, ButtonCommandGroup.ClinicalService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesCreateOldAdministrativeServiceUniqueId, ButtonCommandEnum.ProfessionalServicesCreateOldAdministrativeService, ButtonCommandType.ProfessionalService, ButtonCommandGroup.ClinicalService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesApplyPriceUniqueId, ButtonCommandEnum.ProfessionalServicesApplyPrice, ButtonCommandType.ProfessionalService, ButtonCommandGroup.AdministrativeService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesModifyUniqueId, ButtonCommandEnum.ProfessionalServicesModify, ButtonCommandType.ProfessionalService, ButtonCommandGroup.AdministrativeService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesAddInterventionAuthorizationCodeUniqueId, ButtonCommandEnum.ProfessionalServicesAddInterventionAuthorizationCode, ButtonCommandType.ProfessionalService, ButtonCommandGroup.AdministrativeService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesResendClaimUniqueId, ButtonCommandEnum.ProfessionalServicesResendClaim, ButtonCommandType.ProfessionalService, ButtonCommandGroup.AdministrativeService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesResendClaimWithOldRamqNumberUniqueId, ButtonCommandEnum.ProfessionalServicesResendClaimWithOldRamqNumber, ButtonCommandType.ProfessionalService, ButtonCommandGroup.AdministrativeService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesResendClaimNihbUniqueId, ButtonCommandEnum.ProfessionalServicesResendClaimNihb, ButtonCommandType.ProfessionalService, ButtonCommandGroup.AdministrativeService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesDeleteUniqueId, ButtonCommandEnum.ProfessionalServicesDelete, ButtonCommandType.ProfessionalService, ButtonCommandGroup.AdministrativeService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesPharmacologicalProfileTransmissionUniqueId, ButtonCommandEnum.ProfessionalServicesPharmacologicalProfileTransmission, ButtonCommandType.ProfessionalService, ButtonCommandGroup.AdministrativeService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesVaccineAdministrationUniqueId, ButtonCommandEnum.ProfessionalServicesVaccineAdministration, ButtonCommandType.ProfessionalService, ButtonCommandGroup.AdministrativeService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesEmergencyTransportationUniqueId, ButtonCommandEnum.ProfessionalServicesEmergencyTransportation, ButtonCommandType.ProfessionalService, ButtonCommandGroup.AdministrativeService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesPackagingFeeUniqueId, ButtonCommandEnum.ProfessionalServicesPackagingFee, ButtonCommandType.ProfessionalService, ButtonCommandGroup.AdministrativeService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesAdministrationTrainingUniqueId, ButtonCommandEnum.ProfessionalServicesAdministrationTraining, ButtonCommandType.ProfessionalService, ButtonCommandGroup.ClinicalService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesAdministrationDrugTeachingUniqueId, ButtonCommandEnum.ProfessionalServicesAdministrationDrugTeaching, ButtonCommandType.ProfessionalService, ButtonCommandGroup.ClinicalService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesDeprescribingUniqueId, ButtonCommandEnum.ProfessionalServicesDeprescribing, ButtonCommandType.ProfessionalService, ButtonCommandGroup.ClinicalService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesPalliativeCareClientSupportUniqueId, ButtonCommandEnum.ProfessionalServicesPalliativeCareClientSupport, ButtonCommandType.ProfessionalService, ButtonCommandGroup.ClinicalService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesClientSupportAfterHospitalizationUniqueId, ButtonCommandEnum.ProfessionalServicesClientSupportAfterHospitalization, ButtonCommandType.ProfessionalService, ButtonCommandGroup.ClinicalService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesEmergencyDrugAdministrationUniqueId, ButtonCommandEnum.ProfessionalServicesEmergencyDrugAdministration, ButtonCommandType.ProfessionalService, ButtonCommandGroup.ClinicalService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesPharmaceuticalAssessmentOTCUniqueId, ButtonCommandEnum.ProfessionalServicesPharmaceuticalAssessmentOTC, ButtonCommandType.ProfessionalService, ButtonCommandGroup.ClinicalService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesOnCallServiceUniqueId, ButtonCommandEnum.ProfessionalServicesOnCallService, ButtonCommandType.ProfessionalService, ButtonCommandGroup.ClinicalService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesWaiverFeeForLateRegistrationUniqueId, ButtonCommandEnum.ProfessionalServicesWaiverFeeForLateRegistration, ButtonCommandType.ProfessionalService, ButtonCommandGroup.ClinicalService, ButtonCommandContext.ClinicalServices),
                RibbonButton(ProfessionalServicesPatientSupportProgramUniqueId, ButtonCommandEnum.ProfessionalServicesPatientSupportProgram, ButtonCommandType.ProfessionalService, ButtonCommandGroup.ClinicalService, ButtonCommandContext.ClinicalServices),
                // Pending transactions
                RibbonButton(PendingTransactionsExecuteUniqueId, ButtonCommandEnum.PendingTransactionsExecute, ButtonCommandType.PendingTransactions, ButtonCommandGroup.PendingTransactions, ButtonCommandContext.PendingTransaction),
                // Others menu
                RibbonButton(OthersMenuUniqueId, ButtonCommandEnum.None, ButtonCommandType.Others, ButtonCommandGroup.None, ButtonCommandContext.None),
                RibbonButton(AttachImagesPatientUniqueId, ButtonCommandEnum.AttachImagesPatient, ButtonCommandType.Attach, ButtonCommandGroup.Attach, ButtonCommandContext.Patient),
                RibbonButton(AttachImagesRxUniqueId, ButtonCommandEnum.AttachImagesRx, ButtonCommandType.Attach, ButtonCommandGroup.Attach, ButtonCommandContext.Rx),
                RibbonButton(AttachImagesClinicalServiceUniqueId, ButtonCommandEnum.AttachImagesClinicalService, ButtonCommandType.Attach, ButtonCommandGroup.Attach, ButtonCommandContext.ClinicalServices),
                RibbonButton(AttachImagesCarePlanNoteUniqueId, ButtonCommandEnum.AttachImagesCarePlanNote, ButtonCommandType.Attach, ButtonCommandGroup.Attach, ButtonCommandContext.CarePlanNote),
                RibbonButton(AttachNotesPatientUniqueId, ButtonCommandEnum.AttachNotes, ButtonCommandType.Attach, ButtonCommandGroup.Attach, ButtonCommandContext.Patient),
                RibbonButton(AttachNotesRxUniqueId, ButtonCommandEnum.AttachNotes, ButtonCommandType.Attach, ButtonCommandGroup.Attach, ButtonCommandContext.Rx),
                RibbonButton(AttachNotesProfessionalServiceUniqueId, ButtonCommandEnum.AttachNotes, ButtonCommandType.Attach, ButtonCommandGroup.Attach, ButtonCommandContext.ClinicalServices),
                RibbonButton(CreateAppointmentUniqueId, ButtonCommandEnum.CreateAppointment, ButtonCommandType.Agenda, ButtonCommandGroup.Agenda, ButtonCommandContext.Agenda),
                RibbonButton(DeleteAppointmentUniqueId, ButtonCommandEnum.AgendaDeleteAppointment, ButtonCommandType.Agenda, ButtonCommandGroup.Agenda, ButtonCommandContext.Agenda),
                RibbonButton(AgendaPrintUniqueId, ButtonCommandEnum.AgendaPrint, ButtonCommandType.Agenda, ButtonCommandGroup.Agenda, ButtonCommandContext.Agenda),
                RibbonButton(CreateAppointmentPatientUniqueId, ButtonCommandEnum.CreateAppointment, ButtonCommandType.Others, ButtonCommandGroup.Agenda, ButtonCommandContext.Patient),
                RibbonButton(CreateAppointmentRxUniqueId, ButtonCommandEnum.CreateAppointment, ButtonCommandType.Others, ButtonCommandGroup.Agenda, ButtonCommandContext.Rx),
                RibbonButton(CreateAppointmentClinicalServiceUniqueId, ButtonCommandEnum.CreateAppointment, ButtonCommandType.Others, ButtonCommandGroup.Agenda, ButtonCommandContext.ClinicalServices),
                RibbonButton(CreateAppointmentCarePlanNoteUniqueId, ButtonCommandEnum.CreateAppointment, ButtonCommandType.Others, ButtonCommandGroup.Agenda, ButtonCommandContext.CarePlanNote),
                RibbonButton(CreateTimeSlotsUniqueId, ButtonCommandEnum.CreateTimeSlots, ButtonCommandType.TimeSlots, ButtonCommandGroup.TimeSlots, ButtonCommandContext.Agenda),
                RibbonButton(DeleteTimeSlotsUniqueId, ButtonCommandEnum.DeleteTimeSlots, ButtonCommandType.TimeSlots, ButtonCommandGroup.TimeSlots, ButtonCommandContext.Agenda),
                RibbonButton(CreateVirtualVisitUniqueId, ButtonCommandEnum.CreateVirtualVisit, ButtonCommandType.VirtualVisit, ButtonCommandGroup.VirtualVisit, ButtonCommandContext.Agenda),
                RibbonButton(VirtualVisitPatientInvitationUniqueId, ButtonCommandEnum.VirtualVisitPatientInvitation, ButtonCommandType.VirtualVisit, ButtonCommandGroup.VirtualVisit, ButtonCommandContext.Agenda),
                RibbonButton(CreateVirtualVisitPatientUniqueId, ButtonCommandEnum.CreateVirtualVisit, ButtonCommandType.Others, ButtonCommandGroup.VirtualVisit, ButtonCommandContext.Patient),
                RibbonButton(CreateVirtualVisitRxUniqueId, ButtonCommandEnum.CreateVirtualVisit, ButtonCommandType.Others, ButtonCommandGroup.VirtualVisit, ButtonCommandContext.Rx),
                RibbonButton(CreateVirtualVisitClinicalServiceUniqueId, ButtonCommandEnum.CreateVirtualVisit, ButtonCommandType.Others, ButtonCommandGroup.VirtualVisit, ButtonCommandContext.ClinicalServices),
                RibbonButton(CreateVirtualVisitCarePlanNoteUniqueId, ButtonCommandEnum.CreateVirtualVisit, ButtonCommandType.Others, ButtonCommandGroup.VirtualVisit, ButtonCommandContext.CarePlanNote),
                RibbonButton(IncidentCreateUniqueId, ButtonCommandEnum.IncidentCreate, ButtonCommandType.Others, ButtonCommandGroup.Incident, ButtonCommandContext.Patient),
                RibbonButton(IncidentRxCreateUniqueId, ButtonCommandEnum.IncidentCreate, ButtonCommandType.Others, ButtonCommandGroup.Incident, ButtonCommandContext.Rx),
                RibbonButton(CreateTaskItemUniqueId, ButtonCommandEnum.CreateTaskItem, ButtonCommandType.Others, ButtonCommandGroup.TaskItem, ButtonCommandContext.Patient),
                RibbonButton(CreateTaskItemCarePlanNoteUniqueId, ButtonCommandEnum.CreateTaskItem, ButtonCommandType.Others, ButtonCommandGroup.TaskItem, ButtonCommandContext.CarePlanNote),
                RibbonButton(CreateTaskItemRxUniqueId, ButtonCommandEnum.CreateTaskItem, ButtonCommandType.Others, ButtonCommandGroup.TaskItem, ButtonCommandContext.Rx),
                RibbonButton(LabTestCreateUniqueId, ButtonCommandEnum.LabTestCreate, ButtonCommandType.Others, ButtonCommandGroup.LabTest, ButtonCommandContext.LabTests),
                RibbonButton(LabTestRxCreateUniqueId, ButtonCommandEnum.LabTestCreate, ButtonCommandType.Others, ButtonCommandGroup.LabTest, ButtonCommandContext.Rx),
                RibbonButton(LabTestCLinicalServiceCreateUniqueId, ButtonCommandEnum.LabTestCreate, ButtonCommandType.Others, ButtonCommandGroup.LabTest, ButtonCommandContext.ClinicalServices),
                RibbonButton(ManagePatientLabReferenceRangesUniqueId, ButtonCommandEnum.ManagePatientLabReferenceRanges, ButtonCommandType.Others, ButtonCommandGroup.LabTest, ButtonCommandContext.LabTests),
                RibbonButton(ManageLabTestUniqueId, ButtonCommandEnum.ManageLabTest, ButtonCommandType.Others, ButtonCommandGroup.LabTest, ButtonCommandContext.LabTests),
                RibbonButton(DsqLabResultsUniqueId, ButtonCommandEnum.DsqLabResults, ButtonCommandType.Others, ButtonCommandGroup.LabTest, ButtonCommandContext.LabTests),
                RibbonButton(VaccineAddUniqueId, ButtonCommandEnum.VaccineAdd, ButtonCommandType.Others, ButtonCommandGroup.Vaccination, ButtonCommandContext.Vaccination),
                RibbonButton(CarePlanCreateUniqueId, ButtonCommandEnum.CarePlanCreate, ButtonCommandType.Others, ButtonCommandGroup.CarePlanNote, ButtonCommandContext.CarePlanNote),
                RibbonButton(CarePlanNoteCreateUniqueId, ButtonCommandEnum.CarePlanNoteCreate, ButtonCommandType.Others, ButtonCommandGroup.CarePlanNote, ButtonCommandContext.CarePlanNote),
                RibbonButton(CarePlanNoteDeleteUniqueId, ButtonCommandEnum.CarePlanNoteDelete, ButtonCommandType.Others, ButtonCommandGroup.CarePlanNote, ButtonCommandContext.CarePlanNote),
                RibbonButton(CarePlanManageUniqueId, ButtonCommandEnum.CarePlanManage, ButtonCommandType.Others, ButtonCommandGroup.CarePlanNote, ButtonCommandContext.CarePlanNote),
                RibbonButton(NotificationSendUniqueId, ButtonCommandEnum.NotificationSend, ButtonCommandType.Others, ButtonCommandGroup.Notification, ButtonCommandContext.Patient),
                RibbonButton(WorkOrderCreateUniqueId, ButtonCommandEnum.WorkOrderCreate, ButtonCommandType.Others, ButtonCommandGroup.WorkOrder, ButtonCommandContext.WorkOrders),
                RibbonButton(WorkOrderUpdateUniqueId, ButtonCommandEnum.WorkOrderUpdate, ButtonCommandType.Others, ButtonCommandGroup.WorkOrder, ButtonCommandContext.WorkOrders),
                RibbonButton(WorkOrderCopyUniqueId, ButtonCommandEnum.WorkOrderCopy, ButtonCommandType.Others, ButtonCommandGroup.WorkOrder, ButtonCommandContext.WorkOrders),
                // Messages menu
                RibbonButton(MessagesMenuUniqueId, ButtonCommandEnum.None, ButtonCommandType.Messages, ButtonCommandGroup.None, ButtonCommandContext.None),
                RibbonButton(MessagesContactsUniqueId, ButtonCommandEnum.MessagesContacts, ButtonCommandType.Messages, ButtonCommandGroup.Messages, ButtonCommandContext.Messages),
                RibbonButton(MessagesNewFaxUniqueId, ButtonCommandEnum.MessagesNewFax, ButtonCommandType.Messages, ButtonCommandGroup.Fax, ButtonCommandContext.Messages),
                RibbonButton(MessagesAttachPatientUniqueId, ButtonCommandEnum.MessagesAttachPatient, ButtonCommandType.Messages, ButtonCommandGroup.Messages, ButtonCommandContext.Messages),
                RibbonButton(MessagesRemovePatientLinkUniqueId, ButtonCommandEnum.MessagesRemovePatientLink, ButtonCommandType.Messages, ButtonCommandGroup.Messages, ButtonCommandContext.Messages),
                RibbonButton(MessagesRemovePatientLinkInPatientFileUniqueId, ButtonCommandEnum.MessagesRemovePatientLinkInPatientFile, ButtonCommandType.Messages, ButtonCommandGroup.Messages, ButtonCommandContext.PatientMessages),
                RibbonButton(MessagesDeleteUniqueId, ButtonCommandEnum.MessagesDelete, ButtonCommandType.Messages, ButtonCommandGroup.Messages, ButtonCommandContext.Messages),
                RibbonButton(MessagesDeleteInPatientFileUniqueId, ButtonCommandEnum.MessagesDeleteInPatientFile, ButtonCommandType.Messages, ButtonCommandGroup.Fax, ButtonCommandContext.PatientMessages),
                RibbonButton(MessagesEditUniqueId, ButtonCommandEnum.MessagesEdit, ButtonCommandType.Messages, ButtonCommandGroup.Messages, ButtonCommandContext.Messages),
                RibbonButton(MessagesApplyActionOnFaxUniqueId, ButtonCommandEnum.MessagesApplyActionOnFax, ButtonCommandType.Messages, ButtonCommandGroup.Fax, ButtonCommandContext.Messages),
                RibbonButton(MessagesApplyActionOnFaxInPatientFileUniqueId, ButtonCommandEnum.MessagesApplyActionOnFaxInPatientFile, ButtonCommandType.Messages, ButtonCommandGroup.Fax, ButtonCommandContext.PatientMessages)
            }).ToArray();
        }

        /// <summary>
        /// Static helper that builds one contract per call. It reads no instance state, so the
        /// constructor passes in the Guid fields. No argument is checked: None values are stored as
        /// given, which is how heading entries end up with command, group and context all None.
        /// </summary>
        private static ButtonCommandDataContract RibbonButton(Guid uniqueId, ButtonCommandEnum command, ButtonCommandType type, ButtonCommandGroup group, ButtonCommandContext context)
        {
            // The object initializer sets six properties after the contract's parameterless
            // constructor runs. Properties it does not name keep whatever that constructor gives
            // them. Context and DefaultContext start equal; for example, PrintLabel's entry holds
            // Patient | Rx in both. Any later difference between them comes from a later
            // assignment to one of them.
            return new ButtonCommandDataContract
            {
                UniqueId = uniqueId,
                ButtonCommand = command,
                Type = type,
                Group = group,
                Context = context,
                DefaultContext = context
            };
        }
    }
}
