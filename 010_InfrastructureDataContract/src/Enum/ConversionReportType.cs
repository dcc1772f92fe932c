using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Nature d'un rapport de conversion
    /// </summary>
    [EnumResource(typeof(Resources.Enum.ConversionReportType))]
    public enum ConversionReportType
    {
        /// <summary>
        /// Rapport de patient
        /// </summary>
        None = 0,

        /// <summary>
        /// The report codes are grouped by range: below 1000 they are general, the 1000s are one
        /// group of sources and the 2000s another, as the comments inside each range show.
        /// </summary>
        MissingPrescription = 1,
        RxWithInconsistantData = 2,

        /*#######################################################################*/

        /// <summary>
        /// Anonymiser/Mentor/Pharma2000
        /// </summary>
        SameRxNumber = 1001,

        /// <summary>
        /// FROM PharmaClick
        /// </summary>
        MdmHgsInsuranceCards = 1002,

        /// <summary>
        /// FROM PharmaClick
        /// </summary>
        UnknowRxProductList = 1003,

        /// <summary>
        /// FROM PharmaClick
        /// </summary>
        PatientsWithAllergiesConvertedIntoNotes = 1004,

        /// <summary>
        /// FROM PharmaClick
        /// </summary>
        HpWrongMapping = 1005,

        /// <summary>
        /// FROM PharmaClick
        /// </summary>
        InactiveRxProduct = 1006,

        /// <summary>
        /// FROM PharmaClick
        /// </summary>
        RecipeWithInvalidProductDin = 1007,

        /// <summary>
        /// FROM PharmaClick
        /// </summary>
        RxProductWithoutMapping = 1008,

        /// <summary>
        /// FROM PharmaClick
        /// </summary>
        DomedicPatientsAndPrescriptions = 1009,

        /*#######################################################################*/
        /// <summary>
        /// FROM Anonymiser
        /// </summary>
        PrnPillbox = 2001,

        /// <summary>
        /// FROM Anonymiser
        /// </summary>
        CalandarDosageNotConverted = 2002,

        /// <summary>
        /// Produit Rx non--mappé
        /// </summary>
        RxProductNotMapped = 2003,

        /// <summary>
        /// FROM Anonimyzer
        /// </summary>
        InactiveProduct = 2004,

        /// <summary>
        /// Inventaire non mappé
        /// </summary>
        InventoryPackNotMapped = 2005,

        /// <summary>
        /// Inventaire non couvert/mappé
        /// </summary>
        InventoryPackNotCoveredByRamqButProductCovered = 2006,

        /// <summary>
        /// Nombreux inventaire mapper vers un seul produit
        /// </summary>
        MultipleInventoryToSamePack = 2007,

        /// <summary>
        /// Changer le titre pour patient avec inventaire
        /// </summary>
        InventoryWithoutPrescription = 2008,

        /// <summary>
        /// La suite
        /// </summary>
        LaSuiteClientAccount = 2009,

        /// <summary>
        /// Les professionel de la santé mal mappé
        /// </summary>
        HealthProfessionalWrongMapping = 2010,

        /// <summary>
        /// FROM Anonimyzer
        /// </summary>
        RxLabtestMissingNormalValues = 2011
    }
}
