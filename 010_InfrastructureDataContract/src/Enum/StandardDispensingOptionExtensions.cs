/*
 * Turns standard dispensing options into compliance-pack printing types and sorts them into
 * categories. The mapping pairs options with printing types of the same name and gives None for
 * the rest. The enabled check builds on that mapping and tests the result against the supported
 * formats. The groupings differ: Manrex, BlisterPack and SynMed have printing types but are not
 * compliance-pack types, and SynMed is also specialized packaging.
 */
using Infrastructure.DataContract.Printing;

namespace Infrastructure.DataContract.Enum
{
    public static class StandardDispensingOptionExtensions
    {
        public static CompliancePackPrintingType ToCompliancePackPrintingType(this StandardDispensingOption option)
        {
            switch(option)
            {
                case StandardDispensingOption.Dispill:
                    return CompliancePackPrintingType.Dispill;
                case StandardDispensingOption.DistrimedicA4:
                    return CompliancePackPrintingType.DistrimedicA4;
                case StandardDispensingOption.DistrimedicLetter:
                    return CompliancePackPrintingType.DistrimedicLetter;
                case StandardDispensingOption.EcoPill:
                    return CompliancePackPrintingType.EcoPill;
                case StandardDispensingOption.Dosett:
                    return CompliancePackPrintingType.Dosett;
                case StandardDispensingOption.Jones:
                    return CompliancePackPrintingType.Jones;
                case StandardDispensingOption.Manrex:
                    return CompliancePackPrintingType.Manrex;
                case StandardDispensingOption.BlisterPack:
                    return CompliancePackPrintingType.BlisterPack;
                case StandardDispensingOption.SynMed:
                    return CompliancePackPrintingType.SynMed;
                case StandardDispensingOption.JonesFlexRx:
                    return CompliancePackPrintingType.JonesFlexRx;
                case StandardDispensingOption.JonesFlexRxLight:
                    return CompliancePackPrintingType.JonesFlexRxLight;
                // An option with no case here, such as PacMed, yields None, and the enabled check
                // then treats it as enabled.
                default:
                    return CompliancePackPrintingType.None;
            }
        }
        /// <summary>
        /// This set is narrower than the printing-type mapping, because Manrex, BlisterPack and
        /// SynMed map to printing types but return false here.
        /// </summary>
        public static bool IsCompliancePackType(this StandardDispensingOption option)
        {
            switch (option)
            {
                case StandardDispensingOption.Dispill:
                case StandardDispensingOption.DistrimedicA4:
                case StandardDispensingOption.Dosett:
                case StandardDispensingOption.Jones:
                case StandardDispensingOption.EcoPill:
                case StandardDispensingOption.DistrimedicLetter:
                case StandardDispensingOption.JonesFlexRx:
                case StandardDispensingOption.JonesFlexRxLight:
                    return true;
                default:
                    return false;
            }
        }
        public static bool IsSpecializedPackaging(this StandardDispensingOption option)
        {
            // PacMed has no printing type, while SynMed has one.
            return option == StandardDispensingOption.PacMed
                   || option == StandardDispensingOption.SynMed;
        }
        public static bool IsCompliancePackStandardDispensingOptionEnabled(this StandardDispensingOption option, CompliancePackSupportedPrintingFormatsDataContract supportedPrintingFormats)
        {
            // For example, PacMed maps to None and returns true without reading
            // supportedPrintingFormats. Dosett returns true only if the Dosett printing type is
            // supported.
            var printingType = option.ToCompliancePackPrintingType();
            return printingType == CompliancePackPrintingType.None
                || printingType.IsCompliancePackPrintingTypeSupported(supportedPrintingFormats);
        }
    }
}
