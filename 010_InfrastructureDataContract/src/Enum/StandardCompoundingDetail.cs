/*
 * Compounding detail kinds. Members up to InjectPreparationUsingDinListedOdbDrugProduct take
 * implicit values 0 to 47, and later members carry explicit numbers starting at 49.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum StandardCompoundingDetail
    {
        /// <summary>
        /// This member is 0 and so the default; there is no None member. Inserting a member
        /// anywhere in this implicit block shifts every later implicit value by one. For example,
        /// InjectPreparationUsingDinListedOdbDrugProduct would move from 47 to 48.
        /// </summary>
        OralPreparation1LiquidActiveIngredient,
        Mouthwash2MoreLiquidActiveIngredients,
        TopicalPreparation1MoreLiquidActiveIngredientsActiveBase,
        TopicalPreparation1MoreLiquidActiveIngredientsInactiveBase,
        AgainstPainOralSolutionSuspensionLiquidMethadone,
        OralSolutionSuspensionLiquidFolicAcid,
        OralSolutionSuspensionLiquidDexamethasone,
        OralSolutionSuspensionSiquidVitaminK,
        OralPreparationCoumpoundActiveIngredient,
        Mouthwash2MoreCoumpoundActiveIngredients,
        MouthwashTranexamicAcid,
        TopicalPreparation1MoreCompoundActiveIngredientsActiveBase,
        TopicalPreparation1MoreCompoundActiveIngredientsInactiveBase,
        OphthalmicPreparationRegular,
        AgainstPainOralSolutionSuspensionMethadonePowder,
        OralSolutionSuspensionCompoundFolicAcid,
        OralSolutionSuspensionCompoundDexamethasone,
        OralSolutionSuspensionCompoundVancomycin,
        TopicalPreparationNitrogenMustard,
        RectalPreparationSucralfate,
        TopicalPreparationNitroglycerin,
        TopicalPreparationNifedipine,
        TopicalPreparationDiltiazem,
        AnotherTypePreparation,
        GravityBagsWithPriorPreparation,
        GravityBagsWithoutPriorPreparation,
        BagsPumpWithPriorPreparation,
        BagsPumpWithoutPriorPreparation,
        Cassettes50MlWithPriorPreparation,
        Cassettes50MlWithoutPriorPreparation,
        Cassettes100MlWithPriorPreparation,
        Cassettes100MlWithoutPriorPreparation,
        InfusorWithPriorPreparation,
        InfusorWithoutPriorPreparation,
        SyringesWithPriorPreparation,
        SyringesWithoutPriorPreparation,
        ActifDrugRequiringDilutionDispensedWithSolvent,
        PlaceboCapsules,
        Capsules,
        PowderPackets,
        InsulinSyringes,
        NaClSyringes,
        OphthalmicPreparationSterileHood,
        OpioidesOralSolutionSuspensionLiquidMethadone,
        OpioidesOralSolutionSuspensionMethadonePowder,
        MethadonePreparationNarcoMaintenance,
        CompoundContainsSolidOralDosageForm,
        InjectPreparationUsingDinListedOdbDrugProduct,
        /// <summary>
        /// The explicit 49 leaves 48 without a member, and an implicit member added just above
        /// would take 48.
        /// </summary>
        DermatologicalPreparationActiveBase = 49,
        DermatologicalPreparationInactiveBase = 50,
        OphthalmicSolContainAmikacinCefazolinOrVancomycinUsingDinListedOdbDrugProduct = 51,
        /// <summary>
        /// This member is 53 and follows 51 directly, so 52 has no member.
        /// ParenteralNutritionPreparation = 55 below likewise leaves 54 unused.
        /// </summary>
        OphthalmicSolContainGentamycinOrTobramycinUsingDinListedOdbDrugProduct = 53,
        /// <summary>
        /// From here the values run without gaps from 55 to 79, so the next free number after
        /// Complementary is 80.
        /// </summary>
        ParenteralNutritionPreparation = 55,
        CassettePreparation50MlSize = 56,
        CassettePreparation100MlSize = 57,
        OtherInfusionDeviceUpTo100mL = 58,
        OtherInfusionDevice101MlTo250Ml = 59,
        OtherInfusionDeviceGreaterThan250Ml = 60,
        /// <summary>
        /// All members from 55 on have explicit values, so reordering these lines does not change
        /// any number.
        /// </summary>
        AllTypeOfPrepararion = 61,
        DiclofenacTopical = 62,
        AntiInfectiveTopical = 63,
        SalicylicAcidTopical = 64,
        NonSteroidalAntiInflammatoriesAndOrAnalgesicsAndOrMuscleRelaxantsTopical = 65,
        CorticosteroidsTopical = 66,
        NarcoticMixtures = 67,
        ChlorhexidineMouthRinseOral = 68,
        CombinationAntiInfectiveCorticosteroidAllRoutes = 69,
        HormonesAllRoutes = 70,
        RetinoicAcidRetinoinTopical = 71,
        SodiumBenzoatePreparationForOralUse = 72,
        ExceptionPatient = 73,
        OpioidesOralSolutionSuspensionLiquidMethadoneTypeB = 74,

        /// <summary>
        /// Methadone
        /// </summary>
        Methadone = 75,

        /// <summary>
        /// Commercial admixture
        /// </summary>
        CommercialAdmixture = 76,

        /// <summary>
        /// Compound of a chemical or mineral intake
        /// </summary>
        CompoundChemicalOrMineralIntake = 77,

        /// <summary>
        /// Compound of hormones
        /// </summary>
        CompoundHormones = 78,

        /// <summary>
        /// Complementary details (listed last)
        /// </summary>
        Complementary = 79
    }
}
