using System;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Sections de l’application spécialisée à l’impression d’un appareil d’impression.
    /// </summary>
    [Flags]
    public enum DevicePrinterSection
    {
        /// <summary>
        /// Aucune section
        /// </summary>
        None = 0,

        /// <summary>
        /// En-tête du centre de service
        /// </summary>
        TopHeader = 0x0001,

        /// <summary>
        /// Entête du patient
        /// </summary>
        MiddleHeader = 0x0002,

        /// <summary>
        /// Entête de début du emballage
        /// </summary>
        BottomLeftHeaderToTop = 0x0004,

        /// <summary>
        /// Entête de fin du emballage
        /// </summary>
        BottomLeftHeaderToBottom = 0x0008,

        /// <summary>
        /// Entête de jour 31
        /// </summary>
        BottomRightHeaderToTop = 0x0010,

        /// <summary>
        /// Entête du jour 32
        /// </summary>
        BottomRightHeaderToBottom = 0x0020
    }
}
