/*
 * Holds the fixed Guid identities the program matches records and codes against: cards, third
 * parties, external providers, compound types and details, professional services, access rights,
 * vaccine and naloxone products, lab tests and formulas, forms, pricing grids, and a set of
 * reference-data ids derived from a namespace Guid. Every value is a static readonly field, set
 * once and in declaration order the first time the class is touched. A handful of static
 * predicates compare an incoming id with a fixed subset of these fields and return a bool. Two
 * converters translate between the creatinine-clearance formula ids and the LabTestFormula enum,
 * in both directions.
 */
using System;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Common
{
    /// <summary>
    /// Being static, the class has no instances, and the runtime runs all of its field initializers
    /// once, top to bottom, before any member is first used. If any Guid literal failed to parse,
    /// the exception would be thrown inside that initialization, and every later access to any
    /// member of the class, not just the bad field, would then fail with a
    /// TypeInitializationException. New literals should keep the hyphenated 8-4-4-4-12 form used
    /// throughout, which both new Guid(string) and Guid.Parse accept.
    /// </summary>
    public static class ConstantUniqueIds
    {
        // -------------------------- Special Guid

        public static readonly Guid ExternalSystem = new Guid("FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFF");
        public static readonly Guid CdmMasterTenantUniqueId = new Guid("7CCD1F25-7ACA-4F9B-B606-4B1656BDCA5B");

        /// <summary>
        /// These two compound-detail ids sit with the special values rather than in the compound
        /// block further down. The comment headings group lines for reading only, and no method in
        /// this class tests these two ids.
        /// </summary>
        public static readonly Guid CompoundDetailLiquidPowderMethadoneOpioidDependence = new Guid("A1B3931A-A72E-49FE-8D16-5FDFEDEFD098");
        public static readonly Guid CompoundDetailLiquidPowderMethadoneOpioidDependenceTypeC = new Guid("D41EA0B3-44C2-4423-9E6F-D6AAB0007318");

        // -------------------------- Cards Identification

        public static readonly Guid CardNmsOntarioDrugBenefitUniqueId = new Guid("573E4F93-8E1D-4AF9-A646-3AC051EFC817");
        public static readonly Guid CardOdbUniqueId = new Guid("7D794871-D9D4-4E90-922E-4D0C65478E11");
        /// <summary>
        /// This literal is written in lowercase, but Guid parsing ignores the case of hex digits
        /// and comparison is on the numeric value. Mixing case here and in later fields therefore
        /// changes nothing at run time.
        /// </summary>
        public static readonly Guid CardOdbGreenUniqueId = new Guid("72739d6f-095b-4145-9633-ddb5ffd83178");
        public static readonly Guid CardOdbGenericUniqueId = new Guid("3529753F-192D-4734-89F3-7122E45FCB06");
        public static readonly Guid CardOdbEligibilityCardUniqueId = new Guid("FFEA3D35-848C-4DA3-AF27-1E0746424682");
        public static readonly Guid CardPaperClaimUniqueId = new Guid("C47EBD49-EF98-4B06-9B6F-8C01008075DA");
        public static readonly Guid CardCsstCnesstPaperClaimUniqueId = new Guid("893795CC-2F88-4992-ACBE-B5942EC836D6");
        public static readonly Guid CardBayerUniqueId = new Guid("92889318-31FF-418B-A15D-50AFD720EC8A");

        /// <summary>
        /// The insurance-card ids in this block are plain values. None of the helper methods below
        /// reads them, so any code that groups them must list them itself.
        /// </summary>
        public static readonly Guid RamqInsuranceCard = new Guid("59AAAD7D-CA26-4E96-98F5-F8C778130206");
        public static readonly Guid SaaqInsuranceCard = new Guid("AEC76E8B-5C23-416F-938F-F7AD0D567B7A");
        public static readonly Guid NlpdpInsuranceCard = new Guid("3039FB88-DE86-44A7-A9B1-A3417C9DC8AF");
        public static readonly Guid EsiInfantFormulaInsuranceCard = new Guid("93AD8255-F2E0-4444-8F1D-54662EDFBA5E");
        public static readonly Guid SyrafenHealthDefaultInsuranceCard = new Guid("8D175BFB-B3D6-44E5-9CBF-4022E47C4B49");
        public static readonly Guid CnesstInsuranceCard = new Guid("76D825FB-39BD-46E7-AA47-383593B5F7A8");
        public static readonly Guid EsiSunLifeInsuranceCard = new Guid("498BA146-0BD1-4083-A45E-6FE4A52AB768");

        // -------------------------- Third parties Guid

        public static readonly Guid AssureThirdPartyUniqueId = Guid.Parse("E1925A95-A24A-445D-8CA6-C28AF32F65EE");
        public static readonly Guid RssfpThirdPartyUniqueId = Guid.Parse("41D77524-A278-46F0-B324-01F3AEED55B9");
        public static readonly Guid RcmpThirdPartyUniqueId = new Guid("5A784157-22F1-4C71-9511-7AC7DB90B7FA");
        public static readonly Guid NationalDefenceThirdPartyUniqueId = new Guid("47C5A679-9374-42B7-AE34-A1504C0BA364");
        public static readonly Guid NihbThirdPartyUniqueId = new Guid("7FA87A7A-DF72-46E4-9C93-DA95D0269732");
        public static readonly Guid RamqThirdPartyUniqueId = new Guid("B297F9ED-407A-46E0-9F19-BF732CF15F57");
        public static readonly Guid SaaqThirdPartyUniqueId = new Guid("52563FB8-2D2C-4EBA-8F5D-B312DB9AD6F5");
        public static readonly Guid CnesstThirdPartyUniqueId = new Guid("0CCDA1D6-E9CA-4AF4-9E7F-A5FB4E7D119A");
        public static readonly Guid VeteranThirdPartyUniqueId = new Guid("055A6CCE-9B1B-4354-83D8-31F8475E11AD");
        public static readonly Guid GreenShieldThirdPartyUniqueId = new Guid("9511EE24-18FF-4767-8A87-95AC14BC66B9");
        public static readonly Guid BlueCrossThirdPartyUniqueId = new Guid("7A03C589-E99F-4679-865C-F8257E204E4D");
        public static readonly Guid SaskatchewanBlueCrossThirdPartyUniqueId = new Guid("88D6640D-2162-4933-AC30-8F2014166D43");
        public static readonly Guid OdbThirdPartyUniqueId = new Guid("4B0891CE-9E32-4C72-84F0-6BD6E5F87CC7");
        public static readonly Guid AbBlueCrossThirdPartyUniqueId = new Guid("9F222220-3B34-4604-AE5C-6AB7C06B7886");
        public static readonly Guid NlPdpThirdPartyUniqueId = new Guid("62403B38-8764-475A-9FAE-EB07DB5E1908");
        public static readonly Guid ClaimSecureThirdPartyUniqueId = new Guid("3D10BF14-D580-46C1-95BD-0C968943B65B");
        public static readonly Guid VigilanceThirdPartyUniqueId = new Guid("90d7eb06-cced-4287-b542-cad76bbad81d");
        public static readonly Guid TorsaTroThirdPartyUniqueId = new Guid("CCAA4E76-61DF-4EE4-8B84-21366C166263");
        public static readonly Guid LinkedPharmacyThirdPartyUniqueId = new Guid("C62B1CEC-175B-4AF7-9D6D-3C801E18224F");
        public static readonly Guid SrFaxThirdPartyUniqueId = new Guid("DB0B7F94-7904-4B76-9AC9-9200AEDDE661");
        public static readonly Guid ConcordFaxThirdPartyUniqueId = new Guid("B371A3FF-B545-4D58-A0D0-12660EE27F77");
        public static readonly Guid MedirectThirdPartyUniqueId = new Guid("348398C7-A258-41B5-8AF1-82CFF01140B9");
        public static readonly Guid CyvivexSharedServicesThirdPartyUniqueId = new Guid("36EEF002-8B11-4C7F-8BB4-CF988BF07904");
        /// <summary>
        /// When this id is passed as the second argument to IsPaperClaimCard, the method returns
        /// true whatever card id comes with it.
        /// </summary>
        public static readonly Guid PaperClaimThirdPartyUniqueId = new Guid("525FCF9D-1726-4532-BD63-4810591E5959");
        public static readonly Guid PharmacyLinkB2BNetworkUniqueId = new Guid("7AD2CFD7-8473-4A28-AFB3-B92BF51F5A8F");
        public static readonly Guid PharmacyLinkPatientNetworkUniqueId = new Guid("06F26629-C570-4F5E-B5CA-D52CB565AF0F");
        public static readonly Guid NunatsiavutThirdPartyUniqueId = new Guid("86DE863A-3029-4E78-9149-3029FCF115DB");
        public static readonly Guid EsiThirdPartyUniqueId = new Guid("B3D2D06C-98BD-4B04-92FF-E6B812503BAD");
        public static readonly Guid RefugeesThirdPartyUniqueId = new Guid("1DC07D97-1890-42A0-AFD8-4B64637DB50A");
        /// <summary>
        /// The Dis* ids, one per province or territory, are separate values. No helper in this
        /// class treats them as a set, so a test for whether an id is any of them has to compare it
        /// against each field.
        /// </summary>
        public static readonly Guid DisNewfoundlandAndLabradorThirdPartyUniqueId = new Guid("CB6074B6-AFA0-46B5-AB66-223E25D30029");
        public static readonly Guid DisQuebecThirdPartyUniqueId = new Guid("4D25D8EE-4F87-4E36-B6A2-201AF5BBB8CD");
        public static readonly Guid DisOntarioThirdPartyUniqueId = new Guid("3F93EEFD-B314-452E-8A0A-66ACBD2687A9");
        public static readonly Guid DisAlbertaThirdPartyUniqueId = new Guid("06D52B80-FFED-4DD2-9625-9995D2D575BD");
        public static readonly Guid DisNovaScotiaThirdPartyUniqueId = new Guid("F87E4058-A7AC-4ABB-9326-CBB767DAA4E9");
        public static readonly Guid DisNunavutThirdPartyUniqueId = new Guid("55C20204-7D2F-4A83-85C8-01651BA76BC6");
        public static readonly Guid DisBritishColumbiaThirdPartyUniqueId = new Guid("8C6B24AE-F28F-4512-BFFE-1668A0D118C6");
        public static readonly Guid DisManitobaThirdPartyUniqueId = new Guid("4CDFC18A-1E60-4BA7-97AD-244742CE81D0");
        public static readonly Guid DisYukonThirdPartyUniqueId = new Guid("FBFE64FE-19CA-4F99-BF4E-2DE5ACBD3914");
        public static readonly Guid DisNewBrunswickThirdPartyUniqueId = new Guid("5A60B3BC-CA84-429A-8AB4-44569B4C18CE");
        public static readonly Guid DisSaskatchewanThirdPartyUniqueId = new Guid("981B3932-CD59-49A2-B09E-563A8D6F43C7");
        public static readonly Guid DisPrinceEdwardIslandThirdPartyUniqueId = new Guid("359C2446-0615-4792-8D77-955036F30311");
        public static readonly Guid DisNorthwestTerritoriesThirdPartyUniqueId = new Guid("26117876-816E-4E52-8AC5-CF820B95BFE3");





        // -------------------------- External Provider

        public static readonly Guid RamqExternalProviderUniqueId = new Guid("C31B6D97-89CB-4782-9038-3F7C780F982B");
        public static readonly Guid DsqExternalProviderUniqueId = new Guid("B4480B9D-B140-4AA3-BDCA-C411DA5F2E07");
        public static readonly Guid VigilanceDURExternalProviderUniqueId = new Guid("ED0EAD8C-7804-4F75-A418-0A71FC4987B1");
        public static readonly Guid VigilanceRxConsultActionExternalProviderUniqueId = new Guid("21E9434E-83B4-49F6-8093-606174B7F3F2");
        public static readonly Guid PharmacyLinkExternalProviderUniqueId = new Guid("53FC97D4-42E5-42AB-9579-C7AA808D55DF");
        public static readonly Guid PharmacyLinkWindowsServiceUniqueId = new Guid("96C9F72B-7E69-4DA4-AA85-0441678B52A5");
        public static readonly Guid CyvivexSharedServiceExternalProviderUniqueId = new Guid("87C8279C-85FE-4D78-B380-839977D03C20");
        public static readonly Guid AgendaExternalProviderUniqueId = new Guid("1CA64E23-BAF9-4AC4-AFCF-B023A89BD0DE");
        public static readonly Guid ReportExternalProviderUniqueId = new Guid("BCBA5932-EFF7-4E3F-90C1-5DE2EF923D9E");
        public static readonly Guid ImportExportExternalProviderUniqueId = new Guid("0D959722-6B1D-42F5-8059-65850F50A168");
        public static readonly Guid TorsaTroExternalProviderUniqueId = new Guid("AD85B264-F3BC-4398-9F75-34315AC494C3");
        public static readonly Guid CyvivexServerExternalProviderUniqueId = new Guid("E2B89B99-7803-4FE0-B341-2CACF0BFD802");


        /// <summary>
        /// The array reads the seven fields declared above it. Static initializers run in textual
        /// order, so those fields are already set when the array is built; moving this line above
        /// any of them would store Guid.Empty for each such entry. Membership is checked by
        /// scanning the array, for example with Array.IndexOf or Contains, and nothing in this
        /// class reads the order of its entries.
        /// </summary>
        public static readonly Guid[] ExternalProviderWindowsServices = { PharmacyLinkWindowsServiceUniqueId, CyvivexSharedServiceExternalProviderUniqueId, AgendaExternalProviderUniqueId, ReportExternalProviderUniqueId, ImportExportExternalProviderUniqueId, TorsaTroExternalProviderUniqueId, CyvivexServerExternalProviderUniqueId };
        
        
        // -------------------------- Other Parties

        public static readonly Guid ManufacturerUniqueId = new Guid("696AE59E-AD45-4CE6-BBD4-9242E76C24AA");
        public static readonly Guid CostcoWholesaleUniqueId = new Guid("133A301D-7467-4BFB-813A-0B407A4F5C47");
        public static readonly Guid KohlAndFrischUniqueId = new Guid("D2292AC6-C663-48AC-A308-877BB7557CD5");
        public static readonly Guid McKessonUniqueId = new Guid("CBC66D32-ECE8-400F-A574-E36B911E1369");
        public static readonly Guid PharmaplusUniqueId = new Guid("CAAC3149-ADBA-4D26-9722-39321B72647E");


        // -------------------------- Professionnal Type

        // which is equivalent to the set of professional activity codes 870 and 899 in Quebec’s registry of health insurance-registered professionals.
        public static readonly Guid ProfessionalTypeOtherUniqueId = new Guid("B0618B26-7060-11E2-9018-52D46088709B");

        // -------------------------- Compound

        public static readonly Guid CompoundTypeTopicalCream = Guid.Parse("E0EE34CE-F06F-426F-A92B-E9AEE9F6EEA9");
        public static readonly Guid CompoundTypeTopicalOintment = Guid.Parse("290221FE-3EBC-480F-BEA8-9A71C3A92F2D");
        public static readonly Guid CompoundTypeLotionForExternalUse = Guid.Parse("A63A7A22-BDBE-4FC5-A2F9-91500F8E69B5");
        public static readonly Guid CompoundTypeLiquidForInternalUse = Guid.Parse("70F2DFA0-0A18-44A3-BB30-F2523D24687D");
        public static readonly Guid CompoundTypeOther = Guid.Parse("D7848B98-67B5-4610-99C8-040AB401F15D");
        public static readonly Guid CompoundTypeParenteralInfusion = new Guid("7E7C537E-0D36-40A4-9DC4-64D3768686B9");
        /// <summary>
        /// Most preparation details come in pairs, one with and one without prior preparation. The
        /// two members of a pair are independent values, and no helper derives one from the other,
        /// so deciding whether an id means "with prior preparation" requires comparing it against
        /// the specific fields.
        /// </summary>
        public static readonly Guid CompoundDetailGravityBagsWithPriorPreparation = new Guid("7F14F992-A507-48E7-B2AB-92B141271E74");
        public static readonly Guid CompoundDetailGravityBagsWithoutPriorPreparation = new Guid("D607F71A-3453-4EC7-A21B-8E28F71926A2");
        public static readonly Guid CompoundDetailBagsForPumpWithPriorPreparation = new Guid("2E7FF898-9A67-45E7-9F30-805A140D8E42");
        public static readonly Guid CompoundDetailBagsForPumpWithoutPriorPreparation = new Guid("B430B958-C5A6-4230-946C-6DE3152B6286");
        public static readonly Guid CompoundDetail50MlcassettesWithPriorPreparation = new Guid("BDFF78B3-4985-4C67-A02B-0E38529A0F4A");
        public static readonly Guid CompoundDetail50MlcassettesWithoutPriorPreparation = new Guid("0A1A73EB-F22E-460F-ABD1-13EA2CF57DA9");
        public static readonly Guid CompoundDetail100MlcassettesWithPriorPreparation = new Guid("D41C46BA-ABAC-4DB4-B325-0452EBD943FF");
        public static readonly Guid CompoundDetail100MlcassettesWithoutPriorPreparation = new Guid("F9C744C9-EDB3-4723-9BCC-1DFD0AD264B7");
        public static readonly Guid CompoundDetailInfusorWithPriorPreparation = new Guid("33691CAD-16AF-40D6-A541-24EEA3809B30");
        public static readonly Guid CompoundDetailInfusorWithoutPriorPreparation = new Guid("F95582D6-A8B6-4CCF-8695-A6A725B93EE9");
        public static readonly Guid CompoundDetailSyringesWithPriorPreparation = new Guid("5B81A231-EEA8-426C-86B1-DE6F85362D6D");
        public static readonly Guid CompoundDetailSyringesWithoutPriorPreparation = new Guid("3599C486-FDFB-4A95-BAA6-E8B45657C396");
        public static readonly Guid CompoundDetailOtherTypeOfPreparation = new Guid("41711FE8-8F66-4808-A15D-982E9FACB803");
        public static readonly Guid CompoundDetailSyringesNaClPreparation = new Guid("8D90D3CD-59AE-43E7-89A4-AD508EB4C7EF");
        public static readonly Guid CompoundDetailInsulinSyringes = new Guid("E3BB8D88-6CCB-4687-B417-537663769A11");
        public static readonly Guid CompoundTypeParenteralInjection = new Guid("790BE5DC-FCBB-4786-9C32-698D84AB2733");
        public static readonly Guid CompoundTypeEyeDrops = new Guid("02C42E7E-3152-41AF-8029-E8705992C0F6");
        public static readonly Guid CompoundDetailOphthalmicPreparationRegular = new Guid("BDD170D4-193B-494F-82A6-41E53631CADC");
        public static readonly Guid CompoundDetailOphthalmicPreparationSterileHood = new Guid("2BD9519D-4D72-4D07-8BC2-55D00844F965");

        // -------------------------- Professional Services
        //
        // -- Clinical Services
        //
        //The 2.13.14 = New = Smoking Cessation Program = Patient Evaluation Regarding Cessation Attempt - Evaluating a successful quit
        //The 2.13.15 = New = Smoking Cessation Program = Patient Evaluation Regarding Cessation Attempt - Evaluating an unsuccessful quit
        //The 2.13.16 = New = Smoking Cessation Program = Patient Evaluation Regarding Cessation Attempt - Unkown

        //The 2.18 – Smoking Cessation Program - Initial Consultation
        //The 2.19 – Smoking Cessation Program - Follow-Up of a smoking cessation attempt including assessment and/or management of a change in medication therapy
        //The 2.24 – Pharmaceutical Opinion - Forgery - No Fill
        //The 2.27 – Pharmaceutical Opinion - Opinion provided to prescriber - No Change to Pharmacotherapy
        //The 2.28 – Pharmaceutical Opinion - Opinion provided to prescriber - Change to Pharmacotherapy
        public static readonly Guid SmokingCessationProgramInitialConsultation = new Guid("6DE5781A-46DA-413D-BEDA-55B991F4D1BD");
        public static readonly Guid SmokingCessationProgramPrimaryFollowUp = new Guid("A91A4DAF-92E7-465A-99D6-B24D42E0FB1C");
        public static readonly Guid SmokingCessationProgramSecondaryFollowUp = new Guid("9C16BC65-FF2F-4C7C-9B05-A2629542037E");
        public static readonly Guid SmokingCessationProgramEvalSuccessfulQuit = new Guid("484F5F4C-C034-4AC5-A80B-DB4C5B55B631");
        public static readonly Guid SmokingCessationProgramEvalUnsuccessfulQuit = new Guid("940A636A-4788-42B0-B645-D30C812BACCA");
        public static readonly Guid SmokingCessationProgramEvalUnknownQuit = new Guid("3CCBD16E-4324-4BDD-80CC-82362D921486");
        public static readonly Guid PharmaceuticalOpinionForgeryConfirmedNoFill = new Guid("F4887F04-F2AA-4F84-A44A-72EA1882934B");
        public static readonly Guid PharmaceuticalOpinionNoChangeToRx = new Guid("F38F69FB-8F2E-4DDC-A9CC-6ED12A41B505");
        public static readonly Guid PharmaceuticalOpinionChangeToRx = new Guid("6C281E71-7942-4FB1-BE82-796473146ED7");

        // -------------------------- System

        // ---------------- Access rights

        public static readonly Guid WaiveAndDiscountManageUniqueId = new Guid("01397916-2BC9-462C-9F37-0E9F3B0ED955");
        public static readonly Guid ExternalProviderManageUniqueId = new Guid("FFB7F1EF-4656-4B73-98F5-2E36F234FE5E");
        public static readonly Guid ExternalProviderNoUniqueId = new Guid("2523823C-F032-448B-A86F-157976810ABF");
        public static readonly Guid ManageAACPriceRequestUniqueId = new Guid("24BA747D-0105-44BD-BB8F-E49CC4EDA119");
        public static readonly Guid AskTotalPriceManageUniqueId = new Guid("A4C493A7-510D-42A8-8108-F60BDCE4C30A");
        public static readonly Guid AskTotalPriceAcceptUniqueId = new Guid("C39A7512-25E3-4F3F-B00B-6B4EBEE66E34");

		// ---------------- Ask for batch management

		public static readonly Guid AskForBatchManagementStatusExcludeUniqueId = new Guid("47ED02C7-C816-4C6C-B325-0967315DCA8D");
		public static readonly Guid AskForBatchManagementStatusInBatchOnceUniqueId = new Guid("59D6DFFD-D872-425E-A1C1-66FA0E847EE6");
		public static readonly Guid AskForBatchManagementStatusInBatchUniqueId = new Guid("D6F5EFF6-4703-4FFE-ACE7-B5C96120FF30");

		// ---------------- Medical condition

		public static readonly Guid MedicalConditionDiabetes = new Guid("4DD6C80C-698E-4DA1-9F9F-D12873823899");
		public static readonly Guid MedicalConditionDiabetesType1 = new Guid("2FA000EC-32D8-4484-A340-2D3A250099ED");
		public static readonly Guid MedicalConditionDiabetesType2 = new Guid("A1F3484B-158A-4B85-BAAC-F470250FC93E");

		// ---------------- Special services

		public static readonly Guid EmergencyTransportUniqueId = new Guid("43EB2A6F-01AA-4F32-AC00-6C1764D42CBB");
        public static readonly Guid EmergencyTransportPackUniqueId = new Guid("CE8BBD3F-5FC1-48E2-9BC5-8CCBE1B01BD5");
        public static readonly Guid DrugTeachingUniqueId = new Guid("7AD9F6D2-803B-40CC-9D35-FB9C3458F473");
        public static readonly Guid DrugTeachingPackUniqueId = new Guid("823B78B0-47CE-431E-A743-147F4CF61BBF");
        public static readonly Guid PackagingFeeUniqueId = new Guid("23306BAD-DDBE-460F-AB43-E2D440372A14");
        public static readonly Guid PackagingFeePackUniqueId = new Guid("64195596-251E-4EC0-A61F-C28C62707F96");
        public static readonly Guid ProfileTransmissionUniqueId = new Guid("7C3CE6A8-42EE-444C-985D-312F8D110194");
        public static readonly Guid ProfileTransmissionPackUniqueId = Guid.Parse("CF1771AF-EDFC-4999-9202-6AB1B546179E");
        public static readonly Guid PalliativeCareClientSupportUniqueId = Guid.Parse("29A9626C-1BA4-46CD-9D50-4946BD3D202E");
        public static readonly Guid PalliativeCareClientSupportPackUniqueId = Guid.Parse("2BD99EBB-E1EA-4565-BF57-D8DE858F542C");
        public static readonly Guid ClientSupportAfterHospitalizationUniqueId = Guid.Parse("250567F0-DB3A-4CE4-AEDE-A3A498DBC005");
        public static readonly Guid ClientSupportAfterHospitalizationPackUniqueId = Guid.Parse("31DBA177-08FC-4099-B109-46CB3D48128B");

        public static readonly Guid EmergencyDrugAdministrationUniqueId = new Guid("3BD97F1E-A404-41E4-857D-897D175084DD");
        public static readonly Guid EmergencyDrugAdministrationPackUniqueId = new Guid("CA6B1D32-48D0-4F42-B368-30E71EDF0F88");

        public static readonly Guid PharmaceuticalAssessmentOTCUniqueId = new Guid("EB921421-70E4-43D1-BD9C-EF5218C4AC01");
        public static readonly Guid PharmaceuticalAssessmentOTCPackUniqueId = new Guid("46C26C24-DBAF-4A56-B052-28B0866AE92C");

        public static readonly Guid OnCallServiceUniqueId = Guid.Parse("8A4156DA-F4DF-417E-B121-0D7465696C1E");
        public static readonly Guid OnCallServicePackUniqueId = Guid.Parse("2C8EB1B8-872E-4846-BF13-E63FAF1B2FBD");

        public static readonly Guid ClinicalServiceClaimOnlyUniqueId = Guid.Parse("F67BC39F-2753-4856-AA23-72655541EB51");
        public static readonly Guid ClinicalServiceClaimOnlyPackUniqueId = Guid.Parse("D1F9399F-B33F-408C-96C6-21E0011C670A");

        public static readonly Guid WaiverFeeForLateRegistrationUniqueId = Guid.Parse("9FB4F489-2253-48E6-A544-67EFDC720EB8");
        public static readonly Guid WaiverFeeForLateRegistrationPackUniqueId = Guid.Parse("24BF44E9-A9E4-4EC7-AE88-7A2908AAA59F");

        // ---------------- Laboratory

        public static readonly Guid CancelButtonUniqueId = new Guid("B925C303-F91D-41BB-927E-FD7141C6743B");
        public static readonly Guid ManageButtonUniqueId = new Guid("5A30DD1E-BD9B-4BA3-A4DB-9F96F430D76D");

        // ---------------- Mathematical formula

        public static readonly Guid CreatinineClearanceMdrd175Formula = new Guid("2E8A18A8-C471-44AE-B1A2-5F0180C239F4");
        public static readonly Guid CreatinineClearanceCockcroftGaultFormula = new Guid("3AC4879D-9BAC-40AE-8222-E6A1DCC884CA");
        public static readonly Guid CreatinineClearanceMdrdFormula = new Guid("0AC39B8C-9D2C-4A67-8177-EE940D04D4CE");
        public static readonly Guid CreatinineClearanceSchwartzFormula = new Guid("E4CB0EAF-D453-4734-9C51-F5F8A55A7AF1");

        // ---------------- System User

        public static readonly Guid SystemUserOid = Guid.Parse("a8fa37e0-2f53-4faa-8094-53e013363635");

        // ---------------- Federated domain

        public static readonly Guid DomainTsiss = Guid.Parse("8E1C71BE-6A47-4B13-B763-93AABF1B489B");
        public static readonly Guid DomainJalsavan = Guid.Parse("2a9eab35-52b1-4b70-b3bd-897e2f60d4cd");
        public static readonly Guid DomainSyrafenClient = Guid.Parse("F886A1CA-346D-4E85-B28A-4CFA0669D35A");

        // ---------------- Pillbox Rule

        public static readonly Guid PillboxRule24 = Guid.Parse("1D6BB038-64E3-4BF3-88D5-3597EB4069E5");
        public static readonly Guid PillboxRule25 = Guid.Parse("9a729621-66c7-4bc7-ad22-523ae4efb85f");

        #region -------------------------- Insurance Dependant Rule

        /// <summary>
        /// This region holds eight insurance-dependent rule ids. They are plain values with no
        /// grouping helper. The generic-dispensing, brand-dispensing and generic-suggestion rules
        /// are three distinct ids, each matched only by its own field.
        /// </summary>
        public static readonly Guid UnitPackUnit = Guid.Parse("899FCCE8-CB7C-4174-8E34-76E6ACA53EA7");
        public static readonly Guid DoNotSendToDispenser = Guid.Parse("C62C15A3-151A-44EE-AA08-817E73860317");
        public static readonly Guid ExternallyPrepared = Guid.Parse("53192C21-09A9-43F6-8C6C-DD2B8F7D3E8D");
        public static readonly Guid UseLiquidOrChewableFormulations = Guid.Parse("7D1E8AEB-C45D-4F6E-BE09-3D5FDAE93283");
        public static readonly Guid ChildProofCap = Guid.Parse("DC894B39-EF82-4B55-9F3C-4D6F3EC9B08F");
        public static readonly Guid AlwaysDispenseGenericProducts = Guid.Parse("8C29D083-5FA8-43DE-BA2F-647EAB5C8BF4");
        public static readonly Guid AlwaysDispenseBrandProducts = Guid.Parse("715AB4FB-8424-4C32-A719-C94E6FB6AEB5");
        public static readonly Guid SuggestGenericProductsWhenAvailable = Guid.Parse("B9CD6124-82B0-4FB7-84D3-52D6060F562F");

        #endregion -------------------------- Insurance Dependant Rule

        // -------------------------- Task Linked Pharmacy

        public static readonly Guid UssLinkedPharmacyServiceUniqueId = Guid.Parse("4190B4AD-0983-4043-8AC0-8CF88FE15965");
        public static readonly Guid UssExternalPreparationServiceUniqueId = Guid.Parse("447085C2-BDED-4E2A-BE7F-F1B33FA5AB52");

        // ---------------- Service Provider
        public static readonly Guid ProviderDomedicServiceUniqueId = Guid.Parse("B1B30E4D-E83B-48FA-BC21-F3776A5C1D24");
        public static readonly Guid ProviderCESAMServiceUniqueId = Guid.Parse("AEB38959-33F2-4AF7-AA18-F49AC9E10802");
        public static readonly Guid ProviderRxVServiceUniqueId = Guid.Parse("1948c62f-67be-42a9-a302-fab343f52782");
        public static readonly Guid ProviderWelrolixServiceUniqueId = Guid.Parse("90D234B5-DCAC-48F5-98D0-75B11F0B50A3");

        // -------------------------- Reason

        public static readonly Guid ReasonStopRxPrescriptionTransferred = Guid.Parse("EA6B85CB-A71F-412B-917D-DE2B6675FF09");
        public static readonly Guid ReasonPharmacyErrorQuebec = Guid.Parse("2CDE86A7-DA92-4CC2-8A06-2E9B5EAEEDA0");
        public static readonly Guid ReasonPharmacyErrorOntario = Guid.Parse("723D60F1-17C0-4170-80F6-C1EA9A8D51F6");
        public static readonly Guid ReasonPrescriptionAbortedNewfoundlandAndLabrador = Guid.Parse("86D58B58-C481-41CA-8D12-E46D1666A11B");
        public static readonly Guid ReasonPrescriptionAbortedAlberta = Guid.Parse("7E387C1A-23A0-40EF-8C7A-5597A28279B2");
        public static readonly Guid ReasonSuspendPrescription = Guid.Parse("2AAE8BA1-3732-4CCC-9594-A3717E46FA5F");
        public static readonly Guid ReasonNmsAddPhn = new Guid("0050b20e-069f-49fb-a858-04a8cfe730c0");

        /// <summary>
        /// Allergy and intolerance are two distinct allergen-type detail ids. An allergen-type
        /// detail that is neither compares unequal to both.
        /// </summary>
        public static readonly Guid AllergyAllergenTypeDetailUniqueId = new Guid("4D6C849D-E51E-4CCE-8EAB-2BBA2F3872FD");
        public static readonly Guid IntoleranceAllergenTypeDetailUniqueId = new Guid("B480DB9F-FBAD-4338-83A4-2494030CDFF8");

        #region -------------------------- Vaccinations

        #region -------------------------- Flu Vaccination

        #region -------------------------- Products

        /// <summary>
        /// Each flu vaccine product has a product id and a Pack id, declared as adjacent pairs. No
        /// helper in this class checks any of them, unlike the naloxone products further down.
        /// </summary>
        public static readonly Guid VaccineAdministrationAgriflu = Guid.Parse("102EE5B3-F7AE-4FF0-A9C5-30D1CF2A85B6");
        public static readonly Guid VaccineAdministrationAgrifluPackUniqueId = Guid.Parse("602CB2BA-170D-4136-A30F-7E0ED7C2FE29");

        public static readonly Guid VaccineAdministrationFluzoneMultiDose = Guid.Parse("80019C7C-617C-4251-B433-7C8541DAE959");
        public static readonly Guid VaccineAdministrationFluzoneMultiDosePackUniqueId = Guid.Parse("D95E7249-C2BC-4E6D-895E-3816C274FCB0");

        public static readonly Guid VaccineAdministrationFluviral = Guid.Parse("096C97CD-2A9B-4926-807E-FA71EDD3C572");
        public static readonly Guid VaccineAdministrationFluviralPackUniqueId = Guid.Parse("E31C1291-CB9F-4820-BC36-85FCCDE1C046");

        public static readonly Guid VaccineAdministrationFlumist = Guid.Parse("19ACF5F3-D1DC-4B6B-8C0F-2AA52E584C77");
        public static readonly Guid VaccineAdministrationFlumistPackUniqueId = Guid.Parse("8941981F-8D40-4552-B548-8CAF468D81E0");

        public static readonly Guid VaccineAdministrationFlulaveltetra = Guid.Parse("03E5FD8D-6CD1-4D4F-9638-6703D4E885FD");
        public static readonly Guid VaccineAdministrationFlulaveltetraPackUniqueId = Guid.Parse("AFFD6685-C6BF-4CDD-B6C5-F142DC419278");

        public static readonly Guid VaccineAdministrationInfluvac = Guid.Parse("8734728A-95F5-4857-8FBC-F15FBF26E84F");
        public static readonly Guid VaccineAdministrationInfluvacPackUniqueId = Guid.Parse("F7315247-25B2-456A-A864-1AE8A83C320A");

        public static readonly Guid VaccineAdministrationFluad = Guid.Parse("5A970DDE-F3D1-4AF6-BC9F-5EEA30E6835A");
        public static readonly Guid VaccineAdministrationFluadPackUniqueId = Guid.Parse("64B57874-D5EF-4A12-948D-351BAC3EFF05");

        public static readonly Guid VaccineAdministrationFluzoneSingleDose = Guid.Parse("AC4980DF-B74F-4745-8C61-E4F208831BE7");
        public static readonly Guid VaccineAdministrationFluzoneSingleDosePackUniqueId = Guid.Parse("FB637598-3F8F-4494-A8BA-B2717C8994AE");

        #endregion -------------------------- Products

        /// <summary>
        /// Four ids record who administered a vaccine: pharmacist or nurse, each with a separate
        /// pandemic variant. The pandemic ids are not derived from the regular ones. Code that
        /// treats any pharmacist administration alike must therefore compare against both
        /// pharmacist fields.
        /// </summary>
        public static readonly Guid VaccineAdministrationByPharmacistUniqueId = new Guid("A92E31E0-BD35-4AD0-81C2-215A9CD4DFAB");
        public static readonly Guid VaccineAdministrationByNurseUniqueId = new Guid("5B289FFF-8EC6-44DC-B058-DA262C45DFDF");

        public static readonly Guid VaccineAdministrationByPharmacistPandemicUniqueId = new Guid("696722C1-0E9F-4986-8C16-9066CF08DE37");
        public static readonly Guid VaccineAdministrationByNursePandemicUniqueId = new Guid("258BA526-C8B2-4FF7-B4EB-CDB235CCF7A9");

        #endregion -------------------------- Flu Vaccination

        #region -------------------------- Covid-19 Vaccination

        #region -------------------------- Products

        /// <summary>
        /// The Covid-19 vaccine has a single product and Pack pair here. Its administration kit ids
        /// are in the Equipement region below.
        /// </summary>
        public static readonly Guid VaccineAdministrationCovid19 = Guid.Parse("06EC2626-5CCB-4189-8FFE-9C7DBD12AA54");
        public static readonly Guid VaccineAdministrationCovid19PackUniqueId = Guid.Parse("E6EF751C-3FF7-46BE-8BDC-9CBFF4B81093");

        #endregion

        #endregion -------------------------- Covid-19 Vaccination

        #region -------------------------- Naloxone training

        #region -------------------------- Products

        /// <summary>
        /// The naloxone training ids are separate from the naloxone products below.
        /// IsNaloxoneRelatedProduct does not check them, so a training id always returns false from
        /// that method.
        /// </summary>
        public static readonly Guid NaloxoneTrainingUniqueId = new Guid("5818319D-475C-41CC-8206-F853A70B6082");
        public static readonly Guid NaloxoneTrainingPackUniqueId = new Guid("44D811CF-94E1-4539-AFC3-CC469EDA0007");

        #endregion -------------------------- Products

        #endregion -------------------------- Naloxone training

        #region -------------------------- Naloxone

        #region -------------------------- Products

        /// <summary>
        /// This block holds eight naloxone product ids. IsNaloxoneRelatedProduct accepts six of
        /// them. NaloxoneSprayKitUniqueId and NaloxoneMaskUniqueId are declared here, but that
        /// method returns false for them.
        /// </summary>
        public static readonly Guid NaloxoneUniqueId = new Guid("11335A67-9D5A-4CF1-A138-A77A2654E8C2");
        public static readonly Guid SosNaloxoneUniqueId = new Guid("0C6AB796-027A-4397-A2CC-BC3A03A66000");
        public static readonly Guid NaloxoneNasalSprayUniqueId = new Guid("7F333BE5-F7AE-4908-B12B-A26CE97B510E");
        public static readonly Guid NaloxoneInjectableKitUniqueId = new Guid("30304ACC-2DC2-4322-AD31-FA70974E6FBC");
        public static readonly Guid NaloxoneSprayKitUniqueId = new Guid("573E4CDA-6CFF-418F-9E99-7668A4099397");
        public static readonly Guid NaloxoneMaskUniqueId = new Guid("854859E2-F86E-4B92-BEBF-8EC56127AE6F");
        public static readonly Guid TevaNaloxoneSprayUniqueId = new Guid("B03FFD74-E6D3-4455-AC9D-7C56A31A7913");
        public static readonly Guid NaloxoneSyringeUniqueId = new Guid("109D2C3D-4E13-4578-B580-4166FB1059C0");

        #endregion -------------------------- Products

        #endregion -------------------------- Naloxone

        #region -------------------------- Abortive pill

        #region -------------------------- Product

        /// <summary>
        /// A training id and its Pack id, following the same pairing as the services above. No
        /// helper here reads them.
        /// </summary>
        public static readonly Guid AbortivePillTrainingUniqueId = new Guid("78F85116-6CCA-4745-9C82-78E3988AB222");
        public static readonly Guid AbortivePillTrainingPackUniqueId = new Guid("636CE9AE-06E4-4C05-9720-C7FDA907C66E");

        #endregion -------------------------- Product

        #endregion -------------------------- Abortive pill

        #region -------------------------- Deprescribing

        /// <summary>
        /// Deprescribing has an initial and a follow-up service, each with its own Pack id, which
        /// gives four unrelated values. Whether an id is an initial or a follow-up service is
        /// decided by comparing it against the specific field.
        /// </summary>
        public static readonly Guid InitialDeprescribingUniqueId = Guid.Parse("660A0113-23D3-49D9-A1AA-C746D6D441BC");
        public static readonly Guid InitialDeprescribingPackUniqueId = Guid.Parse("D787AF5D-3FB1-4BE9-818A-859D2D4DD910");

        public static readonly Guid FollowUpDeprescribingUniqueId = Guid.Parse("536BA5F5-522E-415E-92B4-935E43BFA2CA");

        public static readonly Guid FollowUpDeprescribingPackUniqueId = Guid.Parse("7724A213-FF0D-4CC5-946F-499CFFE32C71");

        #endregion -------------------------- Deprescribing

        #region -------------------------- Professional Service

        /// <summary>
        /// These are professional-service ids for a medication form and for preparation options:
        /// snap caps, counting tablets twice, always splitting tablets and always opening a
        /// compliance pack. Each is a standalone value; the nested regions group them for reading
        /// only.
        /// </summary>
        public static readonly Guid ProfessionnalServiceMedicationForm = new Guid("9442F12D-9E40-4C05-9D98-C052EA32B905");

        #region -------------------------- Snap cap preparation

        public static readonly Guid SnapCapUniqueId = Guid.Parse("9E439D8B-23F8-427F-BEA2-3E36D7F69A25");

        #endregion -------------------------- Snap cap preparation

        #region -------------------------- Split tablets

        public static readonly Guid CountTabletsTwice = Guid.Parse("2687FD61-07BC-4E80-ADA1-396A07CC11CF");
        public static readonly Guid AlwaysSplitTablets = Guid.Parse("927D42FC-DC0D-4BC2-BFC3-A8D8F931B546");

        #endregion -------------------------- Split tablets

        #region  -------------------------- Open unit pack

        public static readonly Guid AlwaysOpenCompliancePack = Guid.Parse("9B92137E-0D16-4847-B510-E15DC22B836B");

        #endregion -------------------------- Open unit pack

        #endregion -------------------------- Professional Service

        #region -------------------------- Laboratory test

        /// <summary>
        /// This region holds seven lab-test ids. IsClinicalInformationLabTest treats four of them
        /// as clinical information: height, weight, creatinine clearance and serum creatinine. BMI,
        /// body surface and waist circumference are declared here but fall outside that test.
        /// </summary>
        public static readonly Guid LabTestHeightUniqueId = Guid.Parse("AF94F2F6-086F-414E-8F0A-37F65C98EF64");
        public static readonly Guid LabTestWeightUniqueId = Guid.Parse("4D61FEEA-B3C2-46DA-886C-538587F3D891");
        public static readonly Guid LabTestBMIUniqueId = Guid.Parse("CF4F47B1-DC03-4A49-AFBB-97A498742197");
        public static readonly Guid LabTestCreatinineClearanceUniqueId = Guid.Parse("73B07106-479C-4F87-A2E5-674503CB40D8");
        public static readonly Guid LabTestSerumCreatininUniqueId = Guid.Parse("7F327561-F285-428F-B86D-48F4165508BE");
        public static readonly Guid LabTestBodySurfaceUniqueId = Guid.Parse("44A2B9DD-3C49-4041-AAF3-476CE3CDB892");
        public static readonly Guid LabTestWaistCirconferenceUniqueId = Guid.Parse("1887F72B-B010-4E1A-8658-AD6B26B6EE6F");

        #region -------------------------- Helpers Methods

        /// <summary>
        /// Returns true for exactly four ids, through a chain of || comparisons that stops at the
        /// first match. For example, LabTestWeightUniqueId fails the height test, matches the
        /// weight test and returns true. LabTestBMIUniqueId fails all four and returns false, as
        /// does Guid.Empty. The parameter is a non-nullable Guid, so a caller holding a Guid? must
        /// supply a value first.
        /// </summary>
        public static Boolean IsClinicalInformationLabTest(Guid labTestUniqueId)
        {
            return (labTestUniqueId == LabTestHeightUniqueId) || (labTestUniqueId == LabTestWeightUniqueId) || (labTestUniqueId == LabTestCreatinineClearanceUniqueId) || (labTestUniqueId == LabTestSerumCreatininUniqueId);
        }

        /// <summary>
        /// Maps a formula id to the LabTestFormula enum through four if tests taken in order; the
        /// first match returns. For example, CreatinineClearanceCockcroftGaultFormula fails the
        /// MDRD175 test, matches the second and yields Cockcroft_Gault. Any other Guid, including
        /// Guid.Empty or a lab-test id, reaches the end and yields None rather than throwing. The
        /// fields are static readonly, not constants, so they can't be case labels; this direction
        /// uses if tests while the reverse method switches on the enum.
        /// </summary>
        public static LabTestFormula ConvertGuidToLabTestFormula(Guid formula)
        {
            if (formula == CreatinineClearanceMdrd175Formula)
                return LabTestFormula.MDRD175;

            if (formula == CreatinineClearanceCockcroftGaultFormula)
                return LabTestFormula.Cockcroft_Gault;

            if (formula == CreatinineClearanceMdrdFormula)
                return LabTestFormula.MDRD;

            if (formula == CreatinineClearanceSchwartzFormula)
                return LabTestFormula.Schwartz;

            return LabTestFormula.None;
        }

        /// <summary>
        /// Works the other way from ConvertGuidToLabTestFormula: a switch on the enum returns the
        /// matching id. LabTestFormula.None, or any value without a case, falls to default and
        /// returns Guid.Empty. The two methods round-trip for the four listed formulas; for
        /// example, MDRD maps to CreatinineClearanceMdrdFormula and back to MDRD. None maps to
        /// Guid.Empty, which matches none of the four formula fields, so it comes back as None.
        /// Callers that store the result get Guid.Empty for no formula.
        /// </summary>
        public static Guid ConvertLabTestFormulaToGuid(LabTestFormula formula)
        {
            switch (formula)
            {
                case LabTestFormula.Cockcroft_Gault:
                    return CreatinineClearanceCockcroftGaultFormula;
                case LabTestFormula.MDRD:
                    return CreatinineClearanceMdrdFormula;
                case LabTestFormula.MDRD175:
                    return CreatinineClearanceMdrd175Formula;
                case LabTestFormula.Schwartz:
                    return CreatinineClearanceSchwartzFormula;
                default:
                    return Guid.Empty;
            }
        }

        #endregion -------------------------- Helpers Methods

        #endregion -------------------------- Laboratory test

        #region -------------------------- Opioids

        /// <summary>
        /// This single opioid warning-code id is a fixed literal. The warning codes at the end of
        /// the class are built differently, through the name-based scheme.
        /// </summary>
        public static readonly Guid OpioidsWarningCodeUniqueId = Guid.Parse("3D553E05-9024-40A3-A1E5-F16EAACC6779");

        #endregion -------------------------- Opioids

        #region -------------------------- Compound

        /// <summary>
        /// These are three non-sterile compounding category list-item ids. The category number in
        /// each name is not stored anywhere, so code that needs the number has to map from the
        /// field itself.
        /// </summary>
        public static readonly Guid NonSterileCompoundingCategory1ListItemUniqueId = Guid.Parse("B69D1DB2-691D-417D-86F4-330F81D67568");
        public static readonly Guid NonSterileCompoundingCategory2ListItemUniqueId = Guid.Parse("8CCC0EA1-FAF9-4465-8188-D0CDF9A2AB41");
        public static readonly Guid NonSterileCompoundingCategory3ListItemUniqueId = Guid.Parse("E1FDCA6D-F54A-48BC-BB6B-DAA54ABD23EF");

        #endregion -------------------------- Compound

        #region  -------------------------- Form

        /// <summary>
        /// Capsule and oral capsule are kept as separate compound-form ids. Nothing here treats an
        /// oral capsule as a capsule.
        /// </summary>
        public static readonly Guid CompoundFormListItemCapsuleUniqueId = Guid.Parse("16767579-B6E7-41FF-80E8-61381180412C");
        public static readonly Guid CompoundFormListItemOralCapsuleUniqueId = Guid.Parse("227818C9-6F88-41AB-87DD-E872BAE88BC3");

        #endregion -------------------------- Form

        #region -------------------------- Unit

        public static readonly Guid PacksPackUnitUniqueId = Guid.Parse("A7F6474D-B0F4-4D20-BF90-DB18F8ED06C2");

        #endregion -------------------------- Unit

        #region -------------------------- Layout id

        public static readonly Guid FullExtractLayoutUniqueId = Guid.Parse("77A27ED5-4173-4AF2-BB34-72366BFF221D");
        public static readonly Guid ProtonPumpInhibitorsAhfsClassUniqueId = new Guid("2B8E912F-CCAB-4F80-B291-FCA0D867AD07");

        #endregion -------------------------- Layout id

        #region -------------------------- Equipement

        /// <summary>
        /// The equipment ids again come in product and Pack pairs: general vaccine kit, Covid-19
        /// vaccine kit, emergency medicine kit, chamber device and chamber-device mask. No helper
        /// in this class checks these pairs. The only helpers in this region cover the rapid
        /// antigen tests and the Covid clinical subtypes declared below.
        /// </summary>
        public static readonly Guid VaccineAdministrationKitUniqueId = Guid.Parse("4AFF646D-264E-4D91-B298-27548C91C0BE");
        public static readonly Guid VaccineAdministrationKitPackUniqueId = Guid.Parse("336CD24D-D9B7-42A0-80B2-0D2FE2C05A93");

        public static readonly Guid Covid19VaccineAdministrationKitUniqueId = Guid.Parse("40563317-0230-4E10-961F-F43FAE44F7A1");
        public static readonly Guid Covid19VaccineAdministrationKitPackUniqueId = Guid.Parse("35E6DDF3-F678-49EE-A9FE-70CBA3CC55D1");

        public static readonly Guid EmergencyMedicineAdministrationKitUniqueId = Guid.Parse("46FD062D-0456-42FA-AB29-AE5D6367D1F2");
        public static readonly Guid EmergencyMedicineAdministrationKitPackUniqueId = Guid.Parse("25EA7DF6-19BF-48C4-8751-A2A676697F40");

        public static readonly Guid EmergencyChamberDeviceUniqueId = Guid.Parse("3C902261-1C2E-4829-82D8-DD53776B1757");
        public static readonly Guid EmergencyChamberDevicePackUniqueId = Guid.Parse("58436A7C-70AC-43BA-88CD-1BFC8B48EBA5");

        public static readonly Guid EmergencyChamberDeviceMaskUniqueId = Guid.Parse("828D25B4-9687-4FEC-B1A0-002354A346B3");
        public static readonly Guid EmergencyChamberDeviceMaskPackUniqueId = Guid.Parse("A8E14473-4571-4966-A613-A2FAE6CD9C6E");

        #region -------------------------- Rapid Covid-19 Antigen Detection Tests

        public static readonly Guid RapidCovid19AntigenDetectionTestUniqueId = Guid.Parse("86B9DFB0-DA7B-4E45-9786-424C329575C9");
        public static readonly Guid RapidCovid19AntigenDetectionTestFlowflexUniqueId = Guid.Parse("BD1A031C-1BE5-4203-9574-572387E41A23");
        public static readonly Guid RapidCovid19AntigenDetectionTestSBBiosensorUniqueId = Guid.Parse("B77A4316-FBA9-4785-9A36-E34F4706C491");

        /// <summary>
        /// Takes a Guid? and compares it with the three antigen-test ids. The lifted == on a
        /// nullable Guid returns false when the argument is null, so a missing product id simply
        /// yields false, with no exception. For example, the generic
        /// RapidCovid19AntigenDetectionTestUniqueId matches on the first comparison and returns
        /// true. Any treatment id from the next region matches none of the three and returns false.
        /// </summary>
        public static Boolean IsRapidCovid19AntigenDetectionTest(Guid? productUniqueId)
        {
            return (productUniqueId == RapidCovid19AntigenDetectionTestUniqueId) || (productUniqueId == RapidCovid19AntigenDetectionTestFlowflexUniqueId) || (productUniqueId == RapidCovid19AntigenDetectionTestSBBiosensorUniqueId);
        }

        #endregion -------------------------- Rapid Covid-19 Antigen Detection Tests

        #region -------------------------- Covid-19 Treatments

        /// <summary>
        /// These are Covid-19 treatment product ids, including a renal-failure variant of the first
        /// product and an administration service with its kit and kit Pack. No helper here checks
        /// them. The subtype helper below looks at clinical service subtypes, not product ids.
        /// </summary>
        public static readonly Guid PaxlovidUniqueId = Guid.Parse("1F2E5031-9B2D-4C16-AA88-8C1521DA0A5B");
        public static readonly Guid PaxlovidRenalFailureUniqueId = Guid.Parse("8EF9B4C0-DB7F-48B5-ADF6-C3F23A089756");
        public static readonly Guid EvusheldUniqueId = Guid.Parse("7D9B6636-3113-4B06-A50A-4AA77105DB19");
        public static readonly Guid EvusheldAdministrationUniqueId = Guid.Parse("0EDCED96-817C-49AA-A6F7-7C19E3F00118");
        public static readonly Guid EvusheldAdministrationKitUniqueId = Guid.Parse("0F96D7D5-7F1B-4FE3-B6E5-B156BF86F943");
        public static readonly Guid EvusheldAdministrationKitPackUniqueId = Guid.Parse("8957CA47-8803-42E9-849D-7E552667909D");

        #endregion -------------------------- Covid-19 Treatments

        #region -------------------------- Clinical Service Subtype

        public static readonly Guid TreatmentForCovidClinicalServiceSubTypeUniqueId = Guid.Parse("B699CFC9-0C33-45BB-B4CC-799C9CB8C682");
        public static readonly Guid ProphylaxisForRiskOfComplicationsFromCovidClinicalServiceSubTypeUniqueId = Guid.Parse("428847DC-AA26-4DAC-BD64-846AED76C983");

        /// <summary>
        /// Returns true only for the two subtype ids just above. It uses the same lifted comparison
        /// as IsRapidCovid19AntigenDetectionTest, so a null subtype gives false. Passing a Covid-19
        /// product id, such as one of the treatment ids above, also gives false, because this test
        /// looks at subtypes only.
        /// </summary>
        public static Boolean IsCovidRelatedClinicalServiceSubType(Guid? clinicalServiceSubTypeUniqueId)
        {
            return (clinicalServiceSubTypeUniqueId == TreatmentForCovidClinicalServiceSubTypeUniqueId) || (clinicalServiceSubTypeUniqueId == ProphylaxisForRiskOfComplicationsFromCovidClinicalServiceSubTypeUniqueId);
        }

        #endregion -------------------------- Clinical Service Subtype

        #endregion -------------------------- Equipement

        #region -------------------------- ASRA
        #region -------------------------- Products

        /// <summary>
        /// The patient support program has a product id and a Pack id, following the same pairing
        /// as the services above.
        /// </summary>
        public static readonly Guid PatientSupportProgramUniqueId = Guid.Parse("8E28C60B-F74D-49E6-B23D-4B072D335750");

        public static readonly Guid PatientSupportProgramPackUniqueId = Guid.Parse("5F7A109B-EE38-472B-9E64-2148455690F7");

        #endregion -------------------------- Products

        #region -------------------------- Forms

        /// <summary>
        /// Each form here is a separate literal. There is no helper and no ordering between them,
        /// so a caller that must show them in sequence supplies its own order.
        /// </summary>
        public static readonly Guid AccessaFirstDoseFormUniqueId = Guid.Parse("1573F334-AC66-44A1-A068-82C2B2ACE6FE");

        public static readonly Guid AccessaPreTherapyVerificationAndVaccinationStatusUniqueId = Guid.Parse("E12AE478-ED6D-4B00-996D-6BB106CAAB18");

        public static readonly Guid AccessaTuberculosisCoordinationUniqueId = Guid.Parse("2F126A4A-9257-453C-B2A7-FD39E6124046");

        public static readonly Guid AccessaCoordinationOfQuantitativeMeasurementUniqueId = Guid.Parse("E9A9B2D5-1F37-4317-8278-84520EF19EC5");

        public static readonly Guid AccessaFcalCoordinationUniqueId = Guid.Parse("0F8B014A-3561-4136-9146-F2001FA4DB6A");

        public static readonly Guid AccessaMembershipCertificateUniqueId = Guid.Parse("6551B2BD-C338-43DC-8E49-693F031A062A");

        public static readonly Guid AccessaRegistrationAndRefundVerificationUniqueId = Guid.Parse("95EA07AB-AF3E-4C7A-9D7F-FA14450C9BC0");

        public static readonly Guid AccessaPharmacovigilancePSPUniqueId = Guid.Parse("74516ACE-3A73-4DDD-B166-E05129DABE88");

        public static readonly Guid AccessaRealWorldDataCaptureUniqueId = Guid.Parse("910F5DED-5929-4E0B-AA82-96895610C8C3");

        public static readonly Guid AccessaReimbursementRefillCoordinationUniqueId = Guid.Parse("31193708-C1F1-465A-AF06-AB9ED37E8ABF");

        public static readonly Guid AccessaRecurrentInjectionsUniqueId = Guid.Parse("E2234C12-4837-4B00-A790-19B221139714");

        public static readonly Guid AccessaTreatmentMonitoringFormUniqueId = Guid.Parse("9875554A-223A-4E39-8FE4-99F23FD7C2BF");


        public static readonly Guid AccessaFirstTherapeuticDoseFormUniqueId = Guid.Parse("CC61EDFC-ECAD-4EC8-AFEA-ACE711763A95");

        public static readonly Guid AccessaAbortionOrTransferForm = Guid.Parse("199D2674-E106-4A76-9C03-C99A7FB649DD");

        /// <summary>
        /// The three information-compilation levels are independent ids. The level number in each
        /// name is not a value that code can compare or sort on.
        /// </summary>
        public static readonly Guid AccessaFormLevel1InformationCompilationUniqueId = Guid.Parse("F22E2A0F-2D31-4985-86B6-03DDAA738CCD");

        public static readonly Guid AccessaFormLevel2InformationCompilationUniqueId = Guid.Parse("EE3187DD-32F2-4D2F-92DF-E32193DA5571");

        public static readonly Guid AccessaFormLevel3InformationCompilationUniqueId = Guid.Parse("0108B913-E644-4C2F-B941-22967CDED9EB");

        public static readonly Guid AccessaDoseChangeFormUniqueId = Guid.Parse("7324A11A-72A8-40AD-A2DD-65D2D77AEB22");

        #endregion -------------------------- Forms

        #region -------------------------- Consent Forms
        /// <summary>
        /// These are consent-form ids. The two disclosure consents, to a third party and to a
        /// relative, are different values, so code that checks for any disclosure consent must test
        /// both.
        /// </summary>
        public static readonly Guid PreAuthorizedRefillConsentFormUniqueId = Guid.Parse("C757C635-A114-4330-B67D-7C49E77288F3");

        public static readonly Guid DisclosureConsentToThirdPartyConsentFormUniqueId = Guid.Parse("BDA15FAE-5255-41FE-AFB9-C7C44AB0E732");

        public static readonly Guid DisclosureConsentToRelativeConsentFormUniqueId = Guid.Parse("83CE93BB-A2F9-4573-A7A5-904556734AF4");

        public static readonly Guid ConsentToPrivacyConsentFormUniqueId = Guid.Parse("8EC38A77-8DDE-46A2-BE43-21B54CD92199");

        public static readonly Guid RemoteServiceConsentFormUniqueId = Guid.Parse("EABA1B03-194A-4692-A339-AB31C5747905");
        #endregion -------------------------- Consent Forms
        #endregion -------------------------- ASRA

        #region -------------------------- PFSS

        /// <summary>
        /// These pricing-grid ids are two for the provincial plan and five named after the PFSS
        /// third parties. IsPfssThirdParty compares third-party ids, not these grids, so passing it
        /// a grid id returns false. No method here maps a third party to its grid.
        /// </summary>
        public static readonly Guid RamqRegularsPricingGrid = Guid.Parse("4A5731BE-B31B-41FF-AFA2-7D49883122BC");
        public static readonly Guid RamqReducedPricingGrid = Guid.Parse("57809331-3697-4972-BD2B-66D5BEB26434");
        public static readonly Guid PfssVeteransPricingGrid = Guid.Parse("B83F75A7-D516-4321-BA20-C16231B09C8A");
        public static readonly Guid PfssRcmpPricingGrid = Guid.Parse("3072391B-BD04-4C03-A766-7E1708B68084");
        public static readonly Guid PfssNihbPricingGrid = Guid.Parse("842A4E44-A30E-44C8-88D7-62DBE7C592AE");
        public static readonly Guid PfssNationalDefensePricingGrid = Guid.Parse("D64DE1CB-BCB6-4A46-9024-9702FC78E2CB");
        public static readonly Guid RefugeesPricingGrid = Guid.Parse("B7AC0CB0-D7FB-4739-A5A3-CA4AD2652B98");

        /// <summary>
        /// Takes a Guid? and returns true for five third parties: Veteran, NationalDefence, Nihb,
        /// Rcmp and Refugees. A null argument compares unequal to each of them and yields false.
        /// For example, NihbThirdPartyUniqueId fails the first two tests and matches the third, so
        /// the result is true. OdbThirdPartyUniqueId matches none and returns false.
        /// </summary>
        public static Boolean IsPfssThirdParty(Guid? thirdPartyUniqueId)
        {
            return (thirdPartyUniqueId == VeteranThirdPartyUniqueId) || (thirdPartyUniqueId == NationalDefenceThirdPartyUniqueId) || (thirdPartyUniqueId == NihbThirdPartyUniqueId) || (thirdPartyUniqueId == RcmpThirdPartyUniqueId) || (thirdPartyUniqueId == RefugeesThirdPartyUniqueId);
        }

        /// <summary>
        /// Returns true for the four ODB card ids and false for anything else.
        /// CardNmsOntarioDrugBenefitUniqueId is not among them, so that card returns false here.
        /// The parameter is a plain Guid, so callers with a nullable card id must resolve it first.
        /// </summary>
        public static Boolean IsOdbCard(Guid cardUniqueId)
        {
            return (cardUniqueId == CardOdbUniqueId) || (cardUniqueId == CardOdbGenericUniqueId) || (cardUniqueId == CardOdbEligibilityCardUniqueId) || (cardUniqueId == CardOdbGreenUniqueId);
        }

        /// <summary>
        /// Unlike the other predicates, this one takes both the card and the third party and ORs
        /// the tests across them. Either paper-claim card gives true whatever the third party is,
        /// and PaperClaimThirdPartyUniqueId gives true whatever the card is. For example,
        /// CardOdbUniqueId with PaperClaimThirdPartyUniqueId returns true, while CardOdbUniqueId
        /// with OdbThirdPartyUniqueId returns false.
        /// </summary>
        public static Boolean IsPaperClaimCard(Guid cardUniqueId, Guid thirdPartyUniqueId)
        {
            return (cardUniqueId == CardPaperClaimUniqueId) || (cardUniqueId == CardCsstCnesstPaperClaimUniqueId) || (thirdPartyUniqueId == PaperClaimThirdPartyUniqueId);
        }

        /// <summary>
        /// Checks the same first two ids as IsPfssThirdParty, but takes a non-nullable Guid. For
        /// example, VeteranThirdPartyUniqueId returns true here and in IsPfssThirdParty.
        /// RcmpThirdPartyUniqueId returns false here but true there.
        /// </summary>
        public static Boolean IsPrimaryFederalThirdParty(Guid thirdPartyUniqueId)
        {
            return (thirdPartyUniqueId == VeteranThirdPartyUniqueId) || (thirdPartyUniqueId == NationalDefenceThirdPartyUniqueId);
        }

        #endregion -------------------------- PFSS

        #region -------------------------- NALOXONE

        /// <summary>
        /// Runs a six-way comparison on a nullable product id; null yields false.
        /// NaloxoneSprayKitUniqueId, NaloxoneMaskUniqueId and both training ids are not in the
        /// expression and return false. A new naloxone product that should count here needs both a
        /// field and a new term in this expression.
        /// </summary>
        public static Boolean IsNaloxoneRelatedProduct(Guid? productUniqueId)
        {
            return (productUniqueId == NaloxoneUniqueId) || (productUniqueId == SosNaloxoneUniqueId) || (productUniqueId == NaloxoneNasalSprayUniqueId) || (productUniqueId == NaloxoneInjectableKitUniqueId) || (productUniqueId == TevaNaloxoneSprayUniqueId) || (productUniqueId == NaloxoneSyringeUniqueId);
        }

        #endregion -------------------------- NALOXONE

        #region -------------------------- Faxing

        public static readonly Guid FrequentCodesCategoryUniqueId = Guid.Parse("8541B8B0-FBA6-4B98-951C-6B0FBD2A8FB7");

        #endregion -------------------------- Faxing

        #region -------------------------- Cyvivex Terms And Condition

        /// <summary>
        /// The name of this disclaimer id carries a version number. A later terms version would
        /// need its own field, since nothing here derives one id from another.
        /// </summary>
        public static readonly Guid CyvivexVersion1TermsAndConditionsDisclaimerUniqueId = Guid.Parse("AED867C1-8469-4FB2-9528-03536EBA32C3");

        #endregion -------------------------- Cyvivex Terms And Condition

        #region -------------------------- Do Not Substitute

        /// <summary>
        /// These are three do-not-substitute list items, A, B and C. The letter appears only in the
        /// name; it is not a value that code can read.
        /// </summary>
        public static readonly Guid DoNotSubstituteAListItemUniqueId = Guid.Parse("3217FA32-CFBC-4E1A-839C-DC971ECB77A3");
        public static readonly Guid DoNotSubstituteBListItemUniqueId = Guid.Parse("F6F87FBA-F7D1-44E2-8F46-9CDF56DAF15F");
        public static readonly Guid DoNotSubstituteCListItemUniqueId = Guid.Parse("8D497BD2-1461-43A7-8D53-F7E126918ED7");

        #endregion -------------------------- Do Not Substitute

        #endregion -------------------------- System

        #region -------------------------- Reference data of the hardcoded collections

        // Identities of the reference records that HardcodedCollections defines (countries,
        // provinces, legal statuses, banners...). Each is a name-based GUID of its name, so it
        // is the same in every process.
        private static readonly Guid ReferenceDataNamespace = new Guid("3b0f5a8e-6c1d-4e2a-9f47-2d8c1e6b7a90");

        /// <summary>
        /// Unlike the literals above, each id from here on is produced by
        /// Helper.NameBasedGuid.Create from ReferenceDataNamespace and the field's own name, taken
        /// through nameof. Two rules follow. ReferenceDataNamespace must stay declared above these
        /// lines, because static initializers run in textual order, and a field read before its
        /// initializer runs would pass Guid.Empty. Also, renaming any of these fields changes the
        /// name handed to Create, so a rename changes the input, not just the identifier.
        /// </summary>
        public static readonly Guid AccessTypeReadUniqueId = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(AccessTypeReadUniqueId));
        /// <summary>
        /// The lines are sorted by field name. That order has no effect on the values, so a new
        /// entry can go anywhere below ReferenceDataNamespace.
        /// </summary>
        public static readonly Guid BannerBravenex = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(BannerBravenex));
        public static readonly Guid BannerMetro = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(BannerMetro));
        public static readonly Guid BannerValsalio = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(BannerValsalio));
        public static readonly Guid ClassificationCompendiumAntibiotics = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(ClassificationCompendiumAntibiotics));
        public static readonly Guid ClassificationCompendiumAnticoagulants = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(ClassificationCompendiumAnticoagulants));
        public static readonly Guid ClassificationCompendiumCorticosteroids = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(ClassificationCompendiumCorticosteroids));
        public static readonly Guid ClinicalStakeholderUniqueId = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(ClinicalStakeholderUniqueId));
        public static readonly Guid CountryCanada = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(CountryCanada));
        public static readonly Guid CountryUs = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(CountryUs));
        public static readonly Guid DoseFormCreamFormId = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(DoseFormCreamFormId));
        public static readonly Guid DoseFormInjectableAbdominalCavityFormId = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(DoseFormInjectableAbdominalCavityFormId));
        public static readonly Guid GrandPharmacistManagerUniqueId = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(GrandPharmacistManagerUniqueId));
        /// <summary>
        /// HealthAssistThirdPartyUniqueId and PhtAhsThirdPartyUniqueId are third-party ids built by
        /// the name-based scheme. None of the third-party predicates above include them, so, for
        /// instance, both return false from IsPfssThirdParty.
        /// </summary>
        public static readonly Guid HealthAssistThirdPartyUniqueId = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(HealthAssistThirdPartyUniqueId));
        /// <summary>
        /// Six legal-status ids, each built from its own field name. Nothing here ranks them or
        /// groups the "OfOrder" ones apart from the "NotOfOrder" ones, so such a grouping has to
        /// list the fields.
        /// </summary>
        public static readonly Guid LegalStatusFullProfessionalOfOrder = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(LegalStatusFullProfessionalOfOrder));
        public static readonly Guid LegalStatusOccasionalProfessionalNotOfOrder = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(LegalStatusOccasionalProfessionalNotOfOrder));
        public static readonly Guid LegalStatusOccasionalProfessionalOfOrder = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(LegalStatusOccasionalProfessionalOfOrder));
        public static readonly Guid LegalStatusPartTimeProfessionalNotOfOrder = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(LegalStatusPartTimeProfessionalNotOfOrder));
        public static readonly Guid LegalStatusPartTimeProfessionalOfOrder = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(LegalStatusPartTimeProfessionalOfOrder));
        public static readonly Guid LegalStatusResidentWorkingProfessionalNotOfOrder = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(LegalStatusResidentWorkingProfessionalNotOfOrder));
        public static readonly Guid PhtAhsThirdPartyUniqueId = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(PhtAhsThirdPartyUniqueId));
        /// <summary>
        /// These are thirteen province and territory ids, each built from a short field name such
        /// as ProvinceQc. They are separate from the Dis* third-party ids and the province-named
        /// reason ids above, and no code here links them.
        /// </summary>
        public static readonly Guid ProvinceAlberta = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(ProvinceAlberta));
        public static readonly Guid ProvinceBc = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(ProvinceBc));
        public static readonly Guid ProvinceManitoba = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(ProvinceManitoba));
        public static readonly Guid ProvinceNb = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(ProvinceNb));
        public static readonly Guid ProvinceNfl = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(ProvinceNfl));
        public static readonly Guid ProvinceNs = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(ProvinceNs));
        public static readonly Guid ProvinceNvt = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(ProvinceNvt));
        public static readonly Guid ProvinceNwt = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(ProvinceNwt));
        public static readonly Guid ProvinceOn = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(ProvinceOn));
        public static readonly Guid ProvincePei = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(ProvincePei));
        public static readonly Guid ProvinceQc = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(ProvinceQc));
        public static readonly Guid ProvinceSk = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(ProvinceSk));
        public static readonly Guid ProvinceYt = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(ProvinceYt));
        /// <summary>
        /// PsufPackInternalId and PsufPackUniqueId are built from different names, so each comes
        /// from a separate call with a separate input. Code must not use one where the other is
        /// expected.
        /// </summary>
        public static readonly Guid PsufPackInternalId = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(PsufPackInternalId));
        public static readonly Guid PsufPackUniqueId = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(PsufPackUniqueId));
        public static readonly Guid ReportedReactionAllergiesId = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(ReportedReactionAllergiesId));
        public static readonly Guid ReportedReactionSensitivitiesId = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(ReportedReactionSensitivitiesId));
        public static readonly Guid ReportedReactionSideEffectsId = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(ReportedReactionSideEffectsId));
        public static readonly Guid ServiceTypeOtherUniqueId = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(ServiceTypeOtherUniqueId));
        public static readonly Guid ServiceTypeSpotServiceUniqueId = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(ServiceTypeSpotServiceUniqueId));
        /// <summary>
        /// The two refrigeration warning codes differ in name only by the ReadyToDispense part.
        /// That difference is enough to give Create a different input for each field.
        /// </summary>
        public static readonly Guid WarningCodeIsRefrigerableReadyToDispenseUniqueId = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(WarningCodeIsRefrigerableReadyToDispenseUniqueId));
        public static readonly Guid WarningCodeIsRefrigerableUniqueId = Helper.NameBasedGuid.Create(ReferenceDataNamespace, nameof(WarningCodeIsRefrigerableUniqueId));

        #endregion -------------------------- Reference data of the hardcoded collections
    }
}
