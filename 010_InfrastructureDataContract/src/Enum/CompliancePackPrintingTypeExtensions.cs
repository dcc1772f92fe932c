/*
 * Converts a compliance pack printing type into template, dispensing option, pack type and device
 * values, and checks whether a printing type, format or packaging type is supported. The pack type
 * and dispensing option conversions first go through ToPrintingTemplateType and then the
 * conversions on PrintingTemplateType. The format and SynMed packaging checks read a
 * caller-supplied CompliancePackSupportedPrintingFormatsDataContract. The other packaging check
 * reads HardcodedCollections.GetCompliancePacks().
 */
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Printing;
using System.Linq;
using PrintingTemplateType = Infrastructure.DataContract.CDM.Enum.PrintingTemplateType;

namespace Infrastructure.DataContract.Enum
{
    public static class CompliancePackPrintingTypeExtensions
    {
        /// <summary>
        /// Dosett maps to DosettAlt and DistrimedicA4 to DistriMedic. Every printing type not
        /// listed, such as Parata or SynMed, falls to PrintingTemplateType.None.
        /// </summary>
        public static PrintingTemplateType ToPrintingTemplateType(this CompliancePackPrintingType compliancePackPrintingType)
        {
            switch (compliancePackPrintingType)
            {
                case CompliancePackPrintingType.Dispill:
                    return PrintingTemplateType.Dispill;
                case CompliancePackPrintingType.Dosett:
                    return PrintingTemplateType.DosettAlt;
                case CompliancePackPrintingType.EcoPill:
                    return PrintingTemplateType.EcoPill;
                case CompliancePackPrintingType.DistrimedicA4:
                    return PrintingTemplateType.DistriMedic;
                case CompliancePackPrintingType.DistrimedicLetter:
                    return PrintingTemplateType.DistriMedicLetter;
                case CompliancePackPrintingType.Jones:
                    return PrintingTemplateType.Jones;
                case CompliancePackPrintingType.JonesFlexRx:
                    return PrintingTemplateType.JonesFlexRx;
                case CompliancePackPrintingType.JonesFlexRxLight:
                    return PrintingTemplateType.JonesFlexRxLight;
                default:
                    return PrintingTemplateType.None;
            }
        }

        /// <summary>
        /// Chains through the template type, so an unlisted printing type reaches
        /// ToCompliancePackType as PrintingTemplateType.None. The result then depends on that
        /// conversion.
        /// </summary>
        public static StandardDispensingOption ToStandardDispensingOption(this CompliancePackPrintingType compliancePackPrintingType)
        {
            return compliancePackPrintingType.ToPrintingTemplateType().ToCompliancePackType().ToStandardDispensingOption();
        }

        public static CompliancePackType ToCompliancePackType(this CompliancePackPrintingType compliancePackPrintingType)
        {
            return compliancePackPrintingType.ToPrintingTemplateType().ToCompliancePackType(); 
        }

        /// <summary>
        /// Returns true only if some entry for this exact printing type has formats other than
        /// None. A null contract or a None printing type returns false without scanning the
        /// entries.
        /// </summary>
        public static bool IsCompliancePackPrintingTypeSupported(this CompliancePackPrintingType compliancePackPrintingType,
            CompliancePackSupportedPrintingFormatsDataContract supportedPrintingFormats)
        {
            if (supportedPrintingFormats == null)
            {
                return false;
            }

            if (compliancePackPrintingType == CompliancePackPrintingType.None)
            {
                return false;
            }

            // An entry whose PrintingFormats is null also matches here, because null compares
            // unequal to None.
            return supportedPrintingFormats.CompliancePackSupportedPrintingFormats
                .Any(ptf => ptf.Type == compliancePackPrintingType 
                    && ptf.PrintingFormats != CompliancePackPrintingFormat.None);
        }

        /// <summary>
        /// Tests one requested format against the format flags of entries for the same printing
        /// type.
        /// </summary>
        public static bool IsCompliancePackPrintingTypeAndFormatSupported(this CompliancePackPrintingType compliancePackPrintingType,
            CompliancePackPrintingFormat? compliancePackPrintingFormat, CompliancePackSupportedPrintingFormatsDataContract supportedPrintingFormats)
        {
            if (supportedPrintingFormats == null)
            {
                return false;
            }

            if (compliancePackPrintingType == CompliancePackPrintingType.None)
            {
                return false;
            }

            // None is rejected explicitly because HasFlag with a zero flag returns true for every
            // entry.
            if (compliancePackPrintingFormat == null || compliancePackPrintingFormat == CompliancePackPrintingFormat.None)
            {
                return false;
            }

            // HasFlag tests bitwise inclusion. An entry flagged with two formats therefore matches
            // a request for either one of them.
            return supportedPrintingFormats.CompliancePackSupportedPrintingFormats
                .Any(ptf => ptf.Type == compliancePackPrintingType
                    && ptf.PrintingFormats != null
                    && ptf.PrintingFormats.Value.HasFlag(compliancePackPrintingFormat));
        }

        /// <summary>
        /// Follows the same pattern as the format check, but tests the SupportedPackagingFormat
        /// flags of matching entries against a SynMed packaging type.
        /// </summary>
        public static bool IsCompliancePackPackagingTypeSupported(this CompliancePackPrintingType compliancePackPrintingType,
            SupportedSynMedPackagingType? compliancePackPackagingType, CompliancePackSupportedPrintingFormatsDataContract supportedPrintingFormats)
        {
            if (supportedPrintingFormats == null)
            {
                return false;
            }

            if (compliancePackPrintingType == CompliancePackPrintingType.None)
            {
                return false;
            }

            // A null or None packaging type returns false; a zero flag would otherwise match every
            // entry through HasFlag.
            if (compliancePackPackagingType == null || compliancePackPackagingType == SupportedSynMedPackagingType.None)
            {
                return false;
            }

            return supportedPrintingFormats.CompliancePackSupportedPrintingFormats
                .Any(ptf => ptf.Type == compliancePackPrintingType
                    && ptf.SupportedPackagingFormat != null
                    && ptf.SupportedPackagingFormat.Value.HasFlag(compliancePackPackagingType));
        }

        /// <summary>
        /// This overload takes no contract. Support comes from the hard-coded compliance pack list
        /// instead.
        /// </summary>
        public static bool IsCompliancePackPackagingTypeSupported(this CompliancePackPrintingType compliancePackPrintingType,
            CompliancePackPackagingType? compliancePackPackagingType)
        {
            if (compliancePackPackagingType == null)
            {
                return false;
            }

            // None is rejected for the same HasFlag-on-zero reason as in the other checks.
            if (compliancePackPackagingType == CompliancePackPackagingType.None)
            {
                return false;
            }
            
            // Only the first pack with this printing type is consulted. If no pack is found, or
            // its packaging types are null, the result is false.
            var compliancePack = HardcodedCollections.GetCompliancePacks().FirstOrDefault(cp => cp.CompliancePackPrintingType == compliancePackPrintingType);
            if (compliancePack != null && compliancePack.SupportedCompliancePackPackagingTypes != null)
            {
                return compliancePack.SupportedCompliancePackPackagingTypes.Value.HasFlag(compliancePackPackagingType);
            }

            return false;
        }

        /// <summary>
        /// These are the same eight types that ToPrintingTemplateType maps to a template other than
        /// None, so the two lists must change together.
        /// </summary>
        public static bool IsPrintableCompliancePackPrintingType(this CompliancePackPrintingType compliancePackPrintingType)
        {
            return compliancePackPrintingType == CompliancePackPrintingType.Dispill ||
                   compliancePackPrintingType == CompliancePackPrintingType.DistrimedicA4 ||
                   compliancePackPrintingType == CompliancePackPrintingType.DistrimedicLetter ||
                   compliancePackPrintingType == CompliancePackPrintingType.Dosett ||
                   compliancePackPrintingType == CompliancePackPrintingType.EcoPill ||
                   compliancePackPrintingType == CompliancePackPrintingType.Jones ||
                   compliancePackPrintingType == CompliancePackPrintingType.JonesFlexRx ||
                   compliancePackPrintingType == CompliancePackPrintingType.JonesFlexRxLight;
        }

        /// <summary>
        /// Only four device-backed printing types map to a device. KirbyLester becomes
        /// KirbyLesterKLSR, and every other type becomes DeviceType.None.
        /// </summary>
        public static DeviceType ToDeviceType(this CompliancePackPrintingType compliancePackPrintingType)
        {
            switch (compliancePackPrintingType)
            {
                case CompliancePackPrintingType.Parata:
                    return DeviceType.Parata;
                case CompliancePackPrintingType.FastFill:
                    return DeviceType.FastFill;
                case CompliancePackPrintingType.ScriptPro:
                    return DeviceType.ScriptPro;
                case CompliancePackPrintingType.KirbyLester:
                    return DeviceType.KirbyLesterKLSR;
                default:
                    return DeviceType.None;
            }
        }
    }
}
