/*
 * Converts a compliance pack type into a dispensing option, a print template and a printing type,
 * and decides whether the pack type is valid or supported. IsCompliancePackTypeSupported handles
 * the types that skip printing itself. For all other types it converts to a printing type with
 * ToCompliancePackPrintingType and hands off to the printing-type support check.
 */
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Printing;
using PrintingTemplateType = Infrastructure.DataContract.CDM.Enum.PrintingTemplateType;

namespace Infrastructure.DataContract.Enum
{
    public static class CompliancePackTypeExtensions
    {
        /// <summary>
        /// Pack types without a listed case, such as SynMed or Pacmed, give
        /// StandardDispensingOption.None.
        /// </summary>
        public static StandardDispensingOption ToStandardDispensingOption(this CompliancePackType compliancePackType)
        {
            switch (compliancePackType)
            {
                case CompliancePackType.Dispill:
                    return StandardDispensingOption.Dispill;
                case CompliancePackType.DistriMedicA4:
                    return StandardDispensingOption.DistrimedicA4;
                case CompliancePackType.DistriMedicLetter:
                    return StandardDispensingOption.DistrimedicLetter;
                case CompliancePackType.Dosett:
                    return StandardDispensingOption.Dosett;
                case CompliancePackType.Ecopill:
                    return StandardDispensingOption.EcoPill;
                case CompliancePackType.Jones:
                    return StandardDispensingOption.Jones;
                case CompliancePackType.JonesFlexRx:
                    return StandardDispensingOption.JonesFlexRx;
                case CompliancePackType.JonesFlexRxLight:
                    return StandardDispensingOption.JonesFlexRxLight;
                default:
                    return StandardDispensingOption.None;
            }
        }

        /// <summary>
        /// Unlike the printing-type version, unlisted pack types fall back to Dispill rather than
        /// None, so this method never returns None.
        /// </summary>
        public static PrintingTemplateType ToPrintingTemplateType(this CompliancePackType compliancePackType)
        {
            switch (compliancePackType)
            {
                case CompliancePackType.Dispill:
                    return PrintingTemplateType.Dispill;
                case CompliancePackType.Dosett:
                    return PrintingTemplateType.DosettAlt;
                case CompliancePackType.Ecopill:
                    return PrintingTemplateType.EcoPill;
                case CompliancePackType.DistriMedicA4:
                    return PrintingTemplateType.DistriMedic;
                case CompliancePackType.DistriMedicLetter:
                    return PrintingTemplateType.DistriMedicLetter;
                case CompliancePackType.Jones:
                    return PrintingTemplateType.Jones;
                case CompliancePackType.JonesFlexRx:
                    return PrintingTemplateType.JonesFlexRx;
                case CompliancePackType.JonesFlexRxLight:
                    return PrintingTemplateType.JonesFlexRxLight;
                default:
                    return PrintingTemplateType.Dispill;
            }
        }

        /// <summary>
        /// SynMed gets a printing type here, although the other two switches give it no dispensing
        /// option and no template. Unlisted types give None.
        /// </summary>
        public static CompliancePackPrintingType ToCompliancePackPrintingType(this CompliancePackType compliancePackType)
        {
            switch (compliancePackType)
            {
                case CompliancePackType.Dispill:
                    return CompliancePackPrintingType.Dispill;
                case CompliancePackType.DistriMedicA4:
                    return CompliancePackPrintingType.DistrimedicA4;
                case CompliancePackType.DistriMedicLetter:
                    return CompliancePackPrintingType.DistrimedicLetter;
                case CompliancePackType.Dosett:
                    return CompliancePackPrintingType.Dosett;
                case CompliancePackType.Ecopill:
                    return CompliancePackPrintingType.EcoPill;
                case CompliancePackType.Jones:
                    return CompliancePackPrintingType.Jones;
                case CompliancePackType.SynMed:
                    return CompliancePackPrintingType.SynMed;
                case CompliancePackType.JonesFlexRx:
                    return CompliancePackPrintingType.JonesFlexRx;
                case CompliancePackType.JonesFlexRxLight:
                    return CompliancePackPrintingType.JonesFlexRxLight;
                default:
                    return CompliancePackPrintingType.None;
            }
        }

        /// <summary>
        /// Rejects only the enum's default value and BasedOnRxDistributionMode; every other value
        /// passes.
        /// </summary>
        public static bool IsValidDispensingOption(this CompliancePackType compliancePackType)
        {
            return compliancePackType != default(CompliancePackType) && compliancePackType != CompliancePackType.BasedOnRxDistributionMode;
        }

        public static bool IsCompliancePackTypeSupported(this CompliancePackType compliancePackType,
            CompliancePackSupportedPrintingFormatsDataContract supportedPrintingFormats)
        {
            // These four values are reported as supported without consulting the contract, even
            // when the contract is null.
            if (compliancePackType == CompliancePackType.BasedOnRxDistributionMode || 
                compliancePackType == default(CompliancePackType) || 
                compliancePackType == CompliancePackType.None || 
                compliancePackType == CompliancePackType.Pacmed )
            {
                return true;
            }
            // Any other pack type is checked through its printing type. Types that convert to
            // None, or a null contract, give false. For example, SynMed is supported only if the
            // contract lists the SynMed printing type with a format.
            return compliancePackType.ToCompliancePackPrintingType().IsCompliancePackPrintingTypeSupported(supportedPrintingFormats);
        }
    }
}
