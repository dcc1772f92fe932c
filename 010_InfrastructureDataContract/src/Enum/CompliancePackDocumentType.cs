using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Les types de document Compliance Pack.
    /// </summary>
    /// <remarks>
    /// Contient des documents liés à la facturation et à la gestion de la médication.
    /// </remarks>
    [EnumResource(typeof(Resources.Enum.CompliancePackDocumentType))]
    public enum CompliancePackDocumentType
    {
        /// <summary>
        /// Dispill
        /// </summary>
        Dispill = 0,

        /// <summary>
        /// DistrimedicLetter
        /// </summary>
        DistrimedicLetter = 1,

        /// <summary>
        /// DistrimedicA4
        /// </summary>
        DistrimedicA4 = 2,

        /// <summary>
        /// EcoPill
        /// </summary>
        EcoPill = 3,

        /// <summary>
        /// Format Jones
        /// </summary>
        JonesFlexRx = 4,

        /// <summary>
        /// Format Jones Flex Rx Light 
        /// </summary>
        JonesFlexRxLight = 5,
        ImprinterLongSheet = 6,
        /// <summary>
        /// Imprinter long sheet, in centimetres.
        /// </summary>
        ImprinterCentimeterLongSheet = 7,
        /// <summary>
        /// LX-350 printer short sheet.
        /// </summary>
        LX350PrinterShortSheet = 8,
        /// <summary>
        /// TX650 printer long sheet.
        /// </summary>
        Tx650PrinterLongSheet = 9,
        /// <summary>
        /// TX650 printer short sheet.
        /// </summary>
        Tx650PrinterShortSheet = 10,
        /// <summary>
        /// TX650 printer full sheet.
        /// </summary>
        Tx650PrinterFullSheet = 11
    }
}
