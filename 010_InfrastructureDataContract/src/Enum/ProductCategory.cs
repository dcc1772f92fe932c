using Infrastructure.DataContract.Attributes;
using ProductCategoryRes = Infrastructure.DataContract.Resources.Enum.ProductCategory;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Names of the predefined product categories used by the DIS
    /// </summary>
    [EnumResource(typeof(ProductCategoryRes))]
    public enum ProductCategory
    {
        /// <summary>
        /// pk = 100
        /// </summary>
        Additive = 100,
        /// <summary>
        /// pk = 101
        /// </summary>
        DisposableNeedles = 101,
        /// <summary>
        /// pk = 102
        /// </summary>
        BirthControl = 102,
        /// <summary>
        /// pk= 103
        /// </summary>
        AirChamber = 103,
        /// <summary>
        /// pk= 104
        /// </summary>
        Dietetics = 104,
        /// <summary>
        /// pk= 105
        /// </summary>
        Device = 105,
        /// <summary>
        /// pk = 106
        /// </summary>
        Injectable = 106,
        /// <summary>
        /// pk = 107
        /// </summary>
        Insulin = 107,
        /// <summary>
        /// pk = 108
        /// </summary>
        Mask = 108,
        /// <summary>
        /// pk = 109
        /// </summary>
        Medication = 109,
        /// <summary>
        /// pk= 110
        /// </summary>
        HouseBrand = 110,
        /// <summary>
        /// pk = 111
        /// </summary>
        NaturalProduct = 111,
        /// <summary>
        /// pk = 112
        /// </summary>
        Container = 112,
        /// <summary>
        /// pk= 113
        /// </summary>
        Syringe = 113,
        /// <summary>
        /// pk= 114
        /// </summary>
        SyringeNeedle = 114,
        /// <summary>
        /// The dietary supplement.
        /// pk = 115
        /// </summary>
        DietarySupplement = 115,
        /// <summary>
        /// The flu vaccine injection.
        /// pk = 116
        /// </summary>
        FluVaccineInjection = 116,
        /// <summary>
        /// pk = 117
        /// </summary>
        Homeopathy = 117,
        /// <summary>
        /// The dependency management/opioid.
        /// pk = 118
        /// </summary>
        DependencyManagementOpioid = 118,
        /// <summary>
        /// pk = 119
        /// </summary>
        GlucoseTestStrips = 119,
        /// <summary>
        /// pk = 120
        /// </summary>
        SuboxoneRamq = 120,
        /// <summary>
        /// pk = 121
        /// This category is only used to determine how the product will be mappped when sending an electronic Rx. See mapping for MSC VX
        /// </summary>
        InfantFormula = 121,
        /// <summary>
        /// pk = 122
        /// This category is only used to determine how the product will be mapped when sending an electronic Rx. See mapping for MSC VX
        /// </summary>
        Covid19Vaccine = 122,
        /// <summary>
        /// pk = 123. Like the other members, the number must match its stored key and is not
        /// reordered.
        /// </summary>
        HighRisk = 123,
        /// <summary>
        /// pk = 124. Controlled substance.
        /// </summary>
        ControlledSubstance = 124,
        /// <summary>
        /// pk = 300
        /// </summary>
        Generic = 300,
        /// <summary>
        /// pk = 301
        /// </summary>
        OriginalWithCompetitivePrice = 301,
        /// <summary>
        /// pk = 302
        /// </summary>
        OriginalWithGeneric = 302,
        /// <summary>
        /// pk = 303
        /// </summary>
        OriginalUnique = 303,
        /// <summary>
        /// pk = 304
        /// </summary>
        Bioequivalence = 304,
        /// <summary>
        /// pk = 400
        /// </summary>
        NotSentToDis = 400,
        /// <summary>
        /// pk = 401
        /// </summary>
        NotClaimed = 401,
        /// <summary>
        /// pk = 402
        /// </summary>
        NMS = 402,
        /// <summary>
        /// pk = 403
        /// </summary>
        NoLabelPrinted = 403,
        /// <summary>
        /// pk = 404
        /// </summary>
        NoCounsellingSheetPrinted = 404,
        /// <summary>
        /// pk = 405
        /// </summary>
        SpecialAccessProgram = 405,
        /// <summary>
        /// pk = 500
        /// </summary>
        Refigerate = 500,
        /// <summary>
        /// pk = 600
        /// </summary>
        Solid = 600,
        /// <summary>
        /// pk = 601
        /// </summary>
        Compound = 601,
        /// <summary>
        /// pk = 700
        /// </summary>
        Chronic = 700,
        /// <summary>
        /// pk = 800
        /// </summary>
        ProfileTransmission = 800,
        /// <summary>
        /// pk = 801
        /// </summary>
        VaccineAdministration = 801,
        /// <summary>
        /// pk = 802
        /// </summary>
        AdministrationTrainingService = 802,
        /// <summary>
        /// pk = 803
        /// </summary>
        Deprescribing = 803,
        /// <summary>
        /// pk = 804
        /// </summary>
        Injection = 804,
        /// <summary>
        /// pk = 805
        /// </summary>
        PatientSupportProgram = 805,

        //Used for LC7 invoices
        /// <summary>
        /// pk = 900
        /// </summary>
        FederalTax = 900,
        /// <summary>
        /// pk = 901
        /// </summary>
        ProvincialTax = 901,
        /// <summary>
        /// pk = 902
        /// </summary>
        NonTaxable = 902
    }
}
