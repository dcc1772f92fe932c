/*
 * Gives each professional service subtype an explicit integer, so a member's value never depends
 * on where it is declared and members can appear out of numeric order. Values fall into blocks: Ab
 * names at 101–111, Nl names at 501–533 plus 599, On names at 902–910, most Qc names at 1101–1262,
 * Claim000ClaimOnly and QcClaimClaimOnly at 1401–1402, unprefixed blocks at 1501–1510 and
 * 1600–1636, and RxConsultAction alone at 9999. Some Qc members carry an AdjustPrescription
 * attribute whose ManagementStep argument places them in an initial, follow-up or stop triplet.
 * EnumResource links the type to the ProfessionalServiceSubtype resource class.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.ProfessionalService.Enum {
    [EnumResource(typeof(Resources.ProfessionalService.ProfessionalServiceSubtype))]
    public enum ProfessionalServiceSubtype {
        /// <summary>
        /// Undefined = 0 is what default(ProfessionalServiceSubtype) and an unset field yield.
        /// Casting an integer that no member declares, such as 600, still compiles and runs; it
        /// gives an unnamed value for which Enum.IsDefined returns false.
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// Ca001OtherProfessionnalService = 1 is the only member below 101. Enum.ToString and
        /// Enum.Parse work from declared names, so renaming any member here changes its text form
        /// while its integer stays the same.
        /// </summary>
        Ca001OtherProfessionnalService = 1,
        /// <summary>
        /// Each Ab value is 100 plus the number in its name, from Ab001 = 101 through Ab011 = 111
        /// with no gaps.
        /// </summary>
        Ab001PatientWithAtLeast2ChronicDiseases = 101,
        Ab002PatientWith1ChronicDiseaseAndAtLeast1RiskFactor = 102,
        Ab003PatientWith1ChronicDiseaseAndTaking3OrMoreChronicDrugs = 103,
        Ab004DiabeticPatient = 104,
        Ab005TobaccoSmokerWillingToStop = 105,
        Ab006PatientWithAtLeast2ChronicDiseasesFollowUp = 106,
        Ab007PatientWith1ChronicDiseaseAndAtLeast1RiskFactorFollowUp = 107,
        Ab008PatientWith1ChronicDiseaseAndTaking3OrMoreChronicDrugsFollowUp = 108,
        Ab009FollowUpRxReviewForADiabeticPatient = 109,
        Ab010FollowUpTobaccoSmokerWillingToStop = 110,
        Ab011RefusalToFill = 111,
        /// <summary>
        /// Nl values follow the same rule from 500, so Nl001 = 501 and Nl033 = 533; NlClaimOnly
        /// stands apart at 599, leaving 534 to 598 unused in this enum.
        /// </summary>
        Nl001ProvidingAnIntermSupply = 501,
        Nl002ExtendingAPrescription = 502,
        Nl003ExtendingAPrescirptionEmergency = 503,
        Nl004AdaptingAPrescription = 504,
        Nl005MedicationReview = 505,
        Nl006AcneMild = 506,
        Nl007AllergicRhinitis = 507,
        Nl008AtopicDermatitisMildModerate = 508,
        Nl009CallousesAndCorns = 509,
        Nl010ColdSore = 510,
        Nl011ContactDermatitis = 511,
        Nl012Dandruff = 512,
        Nl013DiarrheaNonInfectious = 513,
        Nl014Dysmenorrhea = 514,
        Nl015Dyspepsia = 515,
        Nl016EmergencyContraception = 516,
        Nl017FungalInfectionsOfTheSkin = 517,
        Nl018GastroesophagealRefluxDisease = 518,
        Nl019HeadacheMild = 519,
        Nl020Hemorrhoids = 520,
        Nl021Impetigo = 521,
        Nl022JointPainMild = 522,
        Nl023MusclePainMild = 523,
        Nl024Nausea = 524,
        Nl025OralFungalInfection = 525,
        Nl026OralUlceration = 526,
        Nl027Pinworms = 527,
        Nl028SleepDisordersMild = 528,
        Nl029RefusalToFill = 529,
        Nl030AdherenceAntibioticInitialConsultation = 530,
        Nl031AdherenceAntibioticFollowup = 531,
        Nl032AdherenceCopdInitialConsultation = 532,
        Nl033AdherenceCopdFollowup = 533,
        NlClaimOnly = 599,
        /// <summary>
        /// Each On value is 900 plus the number in its name, from On002 = 902 to On010 = 910, and
        /// no member takes 901.
        /// </summary>
        On002MedsCheckForADiabeticPatient = 902,
        On003MedsCheckAnnual = 903,
        On004MedsCheckForLongTermCareResident = 904,
        On005FollowUpMedsCheckAnnual = 905,
        On006FollowUpMedsCheckForADiabeticPatient = 906,
        On007FollowUpMedsCheckForALongTermCareResident = 907,
        On008Opinion = 908,
        On009SmokingCessation = 909,
        On010MedsCheckPatientAcknowledgement = 910,
        /// <summary>
        /// Qc001 to Qc033 map to 1101 to 1133 by adding 1100 to the number in the name. Past 1133
        /// that rule stops, since Qc002_001 is 1134 and Qc034 is 1155, so match on the assigned
        /// integer, not the name.
        /// </summary>
        Qc001FormSigOrQuantity = 1101,
        Qc002MedicationDosageToReachTargets = 1102,
        Qc003MedicationDosageToEnsureSecurity = 1103,
        Qc004LaboratoryTests = 1104,
        Qc005ResultsOfLaboratoryTests = 1105,
        Qc006RenewAPhysiciansPrescription = 1106,
        Qc007SubstituteAMedication = 1107,
        Qc008SmokingCessation = 1108,
        Qc009EmergencyOralContraception = 1109,
        Qc010OralContraceptiveAfterEmergencyContraception = 1110,
        Qc011TravellersDiarrhea = 1111,
        Qc012PregnancyRelatedNauseaAndVomitting = 1112,
        Qc013CytoprotectiveProphylaxisInPatientsAtRisk = 1113,
        Qc014EndocarditisProphylaxisForPatientsWithArtificialValveImplants = 1114,
        Qc015ProphylaxisOfMalaria = 1115,
        Qc016ProphylaxisOfAcuteMountainSickness = 1116,
        Qc017Pediculosis = 1117,
        Qc018VitaminSupplementDuringThePerinatalPeriod = 1118,
        Qc019MinorAcneTopicalAgent = 1119,
        Qc020MouthUlcers = 1120,
        Qc021AllergicConjunctivitis = 1121,
        Qc022AtopicDermatitisEczema = 1122,
        Qc023PrimaryDysmenorrhea = 1123,
        Qc024DiaperDermatitis = 1124,
        Qc025HerpesLabialis = 1125,
        Qc026Hemorrhoids = 1126,
        Qc027UrinaryTractInfectionInWomen = 1127,
        Qc028ThrushWithInhaledCorticosteroid = 1128,
        Qc029AllergicRhinitis = 1129,
        Qc030YeastVaginitis = 1130,
        Qc031Refusal = 1131,
        Qc032Opinion = 1132,
        Qc033RxReview = 1133,
        /// <summary>
        /// From 1134 to 1154, seven conditions get three consecutive values each, tagged
        /// InitialMeeting, FollowUpMeeting and StopSupport in that order; hypertension, for
        /// example, is 1146, 1147 and 1148. Every tagged triplet starts at 1134 plus a multiple of
        /// 3, so for each tagged member (value − 1134) mod 3 equals its ManagementStep integer:
        /// 1147 − 1134 = 13, and 13 mod 3 = 1, which is FollowUpMeeting.
        /// </summary>
        [AdjustPrescription(ManagementStep.InitialMeeting)]
        Qc002_001AnticoagulationTherapyInitial = 1134,
        [AdjustPrescription(ManagementStep.FollowUpMeeting)]
        Qc002_002AnticoagulationTherapyManagement = 1135,
        [AdjustPrescription(ManagementStep.StopSupport)]
        Qc002_003AnticoagulationTherapyManagementStopped = 1136,
        [AdjustPrescription(ManagementStep.InitialMeeting)]
        Qc002_004InsulinDependentDiabetesInitial = 1137,
        [AdjustPrescription(ManagementStep.FollowUpMeeting)]
        Qc002_005InsulinDependentDiabetesManagement = 1138,
        [AdjustPrescription(ManagementStep.StopSupport)]
        Qc002_006InsulinDependentDiabetesManagementStopped = 1139,
        [AdjustPrescription(ManagementStep.InitialMeeting)]
        Qc002_007NonInsulinDependentDiabetesInitial = 1140,
        [AdjustPrescription(ManagementStep.FollowUpMeeting)]
        Qc002_008NonInsulinDependentDiabetesManagement = 1141,
        [AdjustPrescription(ManagementStep.StopSupport)]
        Qc002_009NonInsulinDependentDiabetesManagementStopped = 1142,
        [AdjustPrescription(ManagementStep.InitialMeeting)]
        Qc002_010DyslipidemiaInitial = 1143,
        [AdjustPrescription(ManagementStep.FollowUpMeeting)]
        Qc002_011DyslipidemiaManagement = 1144,
        [AdjustPrescription(ManagementStep.StopSupport)]
        Qc002_012DyslipidemiaManagementStopped = 1145,
        [AdjustPrescription(ManagementStep.InitialMeeting)]
        Qc002_013HypertensionInitial = 1146,
        [AdjustPrescription(ManagementStep.FollowUpMeeting)]
        Qc002_014HypertensionManagement = 1147,
        [AdjustPrescription(ManagementStep.StopSupport)]
        Qc002_015HypertensionManagementStopped = 1148,
        [AdjustPrescription(ManagementStep.InitialMeeting)]
        Qc002_016HypothyroidismInitial = 1149,
        [AdjustPrescription(ManagementStep.FollowUpMeeting)]
        Qc002_017HypothyroidismManagement = 1150,
        [AdjustPrescription(ManagementStep.StopSupport)]
        Qc002_018HypothyroidismManagementStopped = 1151,
        [AdjustPrescription(ManagementStep.InitialMeeting)]
        Qc002_019MigraineProphylaxisInitial = 1152,
        [AdjustPrescription(ManagementStep.FollowUpMeeting)]
        Qc002_020MigraineProphylaxisManagement = 1153,
        [AdjustPrescription(ManagementStep.StopSupport)]
        Qc002_021MigraineProphylaxisManagementStopped = 1154,
        /// <summary>
        /// Qc034 to Qc036 return to 1100 plus the name's number, at 1155 to 1157. Members named
        /// only by a number, such as Qc1158 or Qc1190, hold that same number as their value.
        /// </summary>
        Qc034ManagementOfPalliativeCarePatients = 1155,
        Qc035ManagementFollowingHospitalization = 1156,
        Qc036OtherOtcConsultation = 1157,
        Qc1158 = 1158,
        Qc1159 = 1159,
        Qc1160 = 1160,
        Qc1161 = 1161,
        Qc1162 = 1162,
        Qc1163 = 1163,
        /// <summary>
        /// Here the values rise with declaration order but the numbers in the names do not: Qc043 =
        /// 1164 comes before Qc042 = 1165, and Qc050 = 1170 before Qc049 = 1171.
        /// </summary>
        Qc043LymeDiseaseProphylaxis = 1164,
        Qc042InfluenzaProphylaxisInPatientAtRiskOfComplications = 1165,
        Qc044HIVPostExposureProphylaxis = 1166,
        Qc039AllergicContactDermatitisTreatment = 1167,
        Qc047DyspepsiaAndGastroesophagealRefluxDiseaseTreatment = 1168,
        Qc048GonorrheaAndChlamydiaTreatment = 1169,
        Qc050NauseaAndVomittingTreatment = 1170,
        Qc049NauseaAndVomittingPrevention = 1171,
        Qc1172 = 1172,
        Qc1173 = 1173,
        Qc1174 = 1174,
        Qc046HerpesZosterTreatment = 1175,
        Qc045InfluenzaTreatmentInPatientAtRiskOfComplications = 1176,
        Qc1177 = 1177,
        Qc1178 = 1178,
        Qc1179 = 1179,
        Qc1180 = 1180,
        Qc1181 = 1181,
        Qc1182 = 1182,
        Qc1183 = 1183,
        Qc1184 = 1184,
        Qc1185 = 1185,
        Qc1186 = 1186,
        Qc1187 = 1187,
        Qc1188 = 1188,
        Qc1189 = 1189,
        Qc1190 = 1190,
        /// <summary>
        /// Qc1191 and Qc1192 keep their value in the name, followed by a description.
        /// </summary>
        Qc1191RenewPhysicianPrescription30DaysOrLess = 1191,
        Qc1192RenewPhysicianPrescriptionMoreThan30Days = 1192,
        /// <summary>
        /// The Qc032_ series fills 1193 to 1246 without gaps, whatever the suffix in the name says:
        /// Qc032_005 = 1197 is followed by Qc032_007 = 1198, and Qc032_049 = 1240 by Qc032_051 =
        /// 1241. C# accepts two members with the same value without any error, so a new member's
        /// integer has to be checked against the whole enum.
        /// </summary>
        Qc032_001AllergyPeventMedicationFromBeingTaken = 1193,
        Qc032_002AllergyStopMedication = 1194,
        Qc032_003AllergyReplaceMedication = 1195,
        Qc032_004ContraindicationPreventMedicationFromBeingTaken = 1196,
        Qc032_005ContraindicationStopMedication = 1197,
        Qc032_007ContraindicationReplaceMedication = 1198,
        Qc032_008DuplicationPreventMedicationFromBeingTaken = 1199,
        Qc032_009DuplicationStopMedication = 1200,
        Qc032_010DuplicationModifyTheTreatment = 1201,
        Qc032_011SideEffectPreventMedicationFromBeingTaken = 1202,
        Qc032_012SideEffectStopMedication = 1203,
        Qc032_013SideEffectModifyDose = 1204,
        Qc032_014SideEffectReplaceMedication = 1205,
        Qc032_015SideEffectAddMedication = 1206,
        Qc032_016PregnancyLactationPreventMedicationFromBeingTaken = 1207,
        Qc032_017PregnancyLactationStopMedication = 1208,
        Qc032_018PregnancyLactationModifyDose = 1209,
        Qc032_019PregnancyLactationReplaceMedication = 1210,
        Qc032_020IneffectivenessModifyDose = 1211,
        Qc032_021IneffectivenessPreventMedicationFromBeingTaken = 1212,
        Qc032_022IneffectivenessStopMedication = 1213,
        Qc032_023IneffectivenessProlongTreatmentDuration = 1214,
        Qc032_024IneffectivenessReplaceMedication = 1215,
        Qc032_025IneffectivenessAddMedication = 1216,
        Qc032_026SafetyModifyDose = 1217,
        Qc032_027SafetyPreventMedicationFromBeingTaken = 1218,
        Qc032_028SafetyStopMedication = 1219,
        Qc032_029SafetyDecreaseDuration = 1220,
        Qc032_030SafetyReplaceMedication = 1221,
        Qc032_031NonAdherenceAsthmaUnderuse = 1222,
        Qc032_032NonAdherenceAsthmaOveruse = 1223,
        Qc032_033NonAdherenceType2DiabetesUnderuse = 1224,
        Qc032_034NonAdherenceType2DiabetesOveruse = 1225,
        Qc032_035NonAdherenceDyslipidemiaUnderuse = 1226,
        Qc032_036NonAdherenceDyslipidemiaOveruse = 1227,
        Qc032_037NonAdherenceEpilepsyUnderuse = 1228,
        Qc032_038NonAdherenceEpilepsyOveruse = 1229,
        Qc032_039NonAdherenceHypertensionUnderuse = 1230,
        Qc032_040NonAdherenceHypertensionOveruse = 1231,
        Qc032_041NonAdherenceHIVInfectionUnderuse = 1232,
        Qc032_042NonAdherenceHIVInfectionOveruse = 1233,
        Qc032_043NonAdherenceCardiacDiseaseUnderuse = 1234,
        Qc032_044NonAdherenceCardiacDiseaseOveruse = 1235,
        Qc032_045NonAdherenceTuberculosisUnderuse = 1236,
        Qc032_046NonAdherenceTuberculosisOveruse = 1237,
        Qc032_047NonAdherencePsychotropicDrugsUnderuse = 1238,
        Qc032_048NonAdherencePsychotropiDrugsOveruse = 1239,
        Qc032_049InteractionPreventMedicationFromBeingTaken = 1240,
        Qc032_051InteractionStopMedication = 1241,
        Qc032_052InteractionModifyDose = 1242,
        Qc032_053InteractionReplaceMedication = 1243,
        Qc032_054ChangeTheParenteralAdministrationDevice = 1244,
        Qc032_055PharmacotherapyMonitoring = 1245,
        Qc032_056WithdrawalBenzodiazepine = 1246,
        /// <summary>
        /// Qc040, Qc041 and Qc051 take 1247 to 1249, after the Qc032_ series, and Qc032_006 follows
        /// at 1250 rather than next to Qc032_005.
        /// </summary>
        Qc040CutaneousCandidiasisTreatment = 1247,
        Qc041OralCandidiasisTreatment = 1248,
        Qc051PharyngealSwab = 1249,
        Qc032_006ContraindicationPreventMedicationAvailable = 1250,
        /// <summary>
        /// A second set of tagged triplets fills 1251 to 1259 in the same InitialMeeting,
        /// FollowUpMeeting, StopSupport order. Chronic pain comes first, then asthma, then chronic
        /// obstructive disease, even though the name numbers 028–030 are higher than 022–027. So
        /// 1251, 1254 and 1257 all carry InitialMeeting.
        /// </summary>
        [AdjustPrescription(ManagementStep.InitialMeeting)]
        Qc002_028ChronicPainInitial = 1251,
        [AdjustPrescription(ManagementStep.FollowUpMeeting)]
        Qc002_029ChronicPainFollowUp = 1252,
        [AdjustPrescription(ManagementStep.StopSupport)]
        Qc002_030ChronicPainStopSupport = 1253,
        [AdjustPrescription(ManagementStep.InitialMeeting)]
        Qc002_022AsthmaInitial = 1254,
        [AdjustPrescription(ManagementStep.FollowUpMeeting)]
        Qc002_023AsthmaFollowUp = 1255,
        [AdjustPrescription(ManagementStep.StopSupport)]
        Qc002_024AsthmaStopSupport = 1256,
        [AdjustPrescription(ManagementStep.InitialMeeting)]
        Qc002_025ChronicObstructiveDiseaseInitial = 1257,
        [AdjustPrescription(ManagementStep.FollowUpMeeting)]
        Qc002_026ChronicObstructiveDiseaseFollowUp = 1258,
        [AdjustPrescription(ManagementStep.StopSupport)]
        Qc002_027ChronicObstructiveDiseaseStopSupport = 1259,
        /// <summary>
        /// The Qc059_ triplet at 1260 to 1262 follows the same naming but carries no
        /// AdjustPrescription attribute, so reading that attribute by reflection gives null for
        /// these three.
        /// </summary>
        Qc059_001DeprescribingInitial = 1260,
        Qc059_002DeprescribingFollowUp = 1261,
        Qc059_003DeprescribingStopSupport = 1262,
        /// <summary>
        /// Claim000ClaimOnly and QcClaimClaimOnly take 1401 and 1402, outside the 1101–1262 range
        /// of the other Qc names, so a test on that range excludes QcClaimClaimOnly.
        /// </summary>
        Claim000ClaimOnly = 1401,
        QcClaimClaimOnly = 1402,
        /// <summary>
        /// RxConsultAction is declared between 1402 and 1501 but holds 9999, far from every block.
        /// ProfessionalServiceSource has its own RxConsultAction with value 2; the two share only
        /// the name, so converting one to the other by integer does not match them.
        /// </summary>
        RxConsultAction = 9999,
        /// <summary>
        /// The members from 1501 to 1510 have no prefix, are listed in alphabetical order, and each
        /// value is one above the last.
        /// </summary>
        BillingGeneralHomeCare = 1501,
        CosmeticInjectableImmunizationSolidForm = 1502,
        HomeBasedIntravenousTherapy = 1503,
        InjectableImmunizationNonSolidFormOrNotLicensedForHomeCare = 1504,
        InjectableImmunizationSolidFormNotLicensedForHomeCare = 1505,
        IntravenousTherapyWithOrWithoutPcaLicensedForHomeCare = 1506,
        MedicationReviewHomeCare = 1507,
        NurseComplex24 = 1508,
        NurseComplex365AnyshiftIncludeSaturdaysAndSundays = 1509,
        ReviewWithActiveInterventionPractice = 1510,

        /// <summary>
        /// The block from 1600 to 1636 holds 37 members with consecutive values, so a member added
        /// at the end that keeps the block contiguous would take 1637.
        /// </summary>
        DrugTherapyProblem = 1600,

        RenewalySynchronized = 1601,

        DrugInterferenceScreeningAndIdentification = 1602,

        AppropriatenessOfDrugUseAssessmentAndOptimization = 1603,

        PatientMedicationRecordOrMedicationProfile = 1604,

        BreastOrBottleFeedingCounseling = 1605,

        PediatricDoseCalculationOrAdequacyAssessment = 1606,

        CompleteMedicationReviewPriorToDischarge = 1607,

        ReconciliationOfInformationAtTransitionsOfCare = 1608,

        MedicationReconciliationDischargeToCommunityPharmacist = 1609,

        AssessmentOfAlcoholInTeratogenicMedicationInitiatives = 1610,

        NaloxoneOverdoseIntervention = 1611,

        AnnualFollowUpOfAPersonalMedicationSheetCa = 1612,

        CompletionOfAPersonalMedicationSheetQc = 1613,

        DrugAdministrationBundledRenewWithPlanification = 1614,

        DrugUtilizationReviewRefused = 1615,

        FirstAdministrationOfSubcutaneousTeriparatide = 1616,

        FollowUpOfDiabetesMedication = 1617,

        ModificationOfDrugTherapyOralSynchronizedPharmacyAction = 1618,

        /// <summary>
        /// NL01 = 1619 and NL33_HealthPromotionAndDiseasePrevention = 1620 are separate members
        /// from Nl001 = 501 and the other Nl names. Enum.Parse is case-sensitive unless asked to
        /// ignore case, so the uppercase NL and OPRX names must be written exactly as declared.
        /// </summary>
        NL01 = 1619,

        NL33_HealthPromotionAndDiseasePrevention = 1620,

        OPRX01 = 1621,

        OPRX02 = 1622,

        OtherProfessionalService = 1623,

        RemoteImpactFollowUpReportPreparation = 1624,

        RenewPrescription = 1625,

        RevisionOfAPersonalMedicationSheetHomeCare = 1626,

        RevisionOfAPersonalMedicationSheetLtc = 1627,

        RevisionOfDiabetesMedication = 1628,

        PharmacistPrescriberCreation = 1629,

        /// <summary>
        /// The InterventionClaimOnlyRxAutomation members take 1630 to 1635, and
        /// InterventionDocumentationAjoutDocument closes the enum at 1636, the highest value below
        /// RxConsultAction.
        /// </summary>
        InterventionClaimOnlyRxAutomation = 1630,

        InterventionClaimOnlyRxAutomationQC2 = 1631,

        InterventionClaimOnlyRxAutomationQC3 = 1632,

        InterventionClaimOnlyRxAutomationQC4 = 1633,

        InterventionClaimOnlyRxAutomationQC6 = 1634,

        InterventionClaimOnlyRxAutomationRefusDIN = 1635,

        InterventionDocumentationAjoutDocument = 1636
    }
}
