/*
 * Maps a compliance pack document type to its compliance pack type and its standard dispensing
 * option. Any document type without a mapping gives null. Both methods handle the same six
 * document types and do not depend on each other.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    public static class CompliancePackDocumentTypeExtensions
    {
        /// <summary>
        /// Any document type outside the six listed cases returns null, so callers must handle a
        /// missing pack type. The target enum's casing differs, e.g. EcoPill becomes Ecopill and
        /// DistrimedicA4 becomes DistriMedicA4.
        /// </summary>
        public static CompliancePackType? GetCompliancePackType(this CompliancePackDocumentType documentType)
        {
            switch (documentType)
            {
                case CompliancePackDocumentType.Dispill:
                    return CompliancePackType.Dispill;
                case CompliancePackDocumentType.DistrimedicA4:
                    return CompliancePackType.DistriMedicA4;
                case CompliancePackDocumentType.DistrimedicLetter:
                    return CompliancePackType.DistriMedicLetter;
                case CompliancePackDocumentType.EcoPill:
                    return CompliancePackType.Ecopill;
                case CompliancePackDocumentType.JonesFlexRx:
                    return CompliancePackType.JonesFlexRx;
                case CompliancePackDocumentType.JonesFlexRxLight:
                    return CompliancePackType.JonesFlexRxLight;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Covers the same six cases as GetCompliancePackType but targets StandardDispensingOption.
        /// A new document type needs a case in both switches to keep them in step.
        /// </summary>
        public static StandardDispensingOption? GetStandardDispensingOption(this CompliancePackDocumentType documentType)
        {
            switch (documentType)
            {
                case CompliancePackDocumentType.Dispill:
                    return StandardDispensingOption.Dispill;
                case CompliancePackDocumentType.DistrimedicA4:
                    return StandardDispensingOption.DistrimedicA4;
                case CompliancePackDocumentType.DistrimedicLetter:
                    return StandardDispensingOption.DistrimedicLetter;
                case CompliancePackDocumentType.EcoPill:
                    return StandardDispensingOption.EcoPill;
                case CompliancePackDocumentType.JonesFlexRx:
                    return StandardDispensingOption.JonesFlexRx;
                case CompliancePackDocumentType.JonesFlexRxLight:
                    return StandardDispensingOption.JonesFlexRxLight;
                default:
                    return null;
            }
        }
    }
}
