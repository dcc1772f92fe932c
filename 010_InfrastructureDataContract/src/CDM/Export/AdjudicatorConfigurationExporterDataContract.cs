/*
 * Describes one adjudicator configuration record for XML export through XmlSerializer. The root
 * element is AdjudicatorConfiguration, and each public property becomes a child element with the
 * same name. Every value except ThirdParty is a string, so numbers, flags and day counts are
 * written exactly as the caller formatted them. A property left null produces no element.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("AdjudicatorConfiguration")]
    public class AdjudicatorConfigurationExporterDataContract : BaseExporterDataContract
    {
        public ThirdPartyAttributeExporterDataContract ThirdParty { get; set; }
        public string Province { get; set; }
        public string AgreementType { get; set; }
        public string Bin { get; set; }
        public string DaysBeforeArchivingRealTime { get; set; }
        public string DaysBeforeArchivingDiffered { get; set; }
        public string DrugCostField { get; set; }
        public string MarkupField { get; set; }
        public string FeeField { get; set; }
        public string CompoundFeeField { get; set; }
        public string SpecialFeeField { get; set; }
        public string AmountClaimedField { get; set; }
        public string InstitutionNumberField { get; set; }
        public string DrugCostSynchro { get; set; }
        public string MarkupSynchro { get; set; }
        public string FeeSynchro { get; set; }
        public string CompoundFeeSynchro { get; set; }
        public string SpecialFeeSynchro { get; set; }
        public string SendCompoundIngredient { get; set; }
        public string NegotiatedCeiling { get; set; }
        public string NegotiatedMarkup { get; set; }
        public string AllProductsCovered { get; set; }
        public string CobAmountAdjusted { get; set; }
        public string ElectronicSummaryCarrierId { get; set; }
        public string ElectronicSummaryGroupNumber { get; set; }
        public string ElectronicSummaryActiveDeviceId { get; set; }
        public string Type { get; set; }
        public string Deleted { get; set; }
    }

    /// <summary>
    /// Adds no members, so when it is used as a reference it serializes only what
    /// BaseExporterDataContract defines.
    /// </summary>
    public class AdjudicatorConfigurationAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
