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
        ImprinterLongSheet = 6
    }
}
