using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Les formats d'impression pour les compliance pack
    /// </summary>
    [EnumResource(typeof(Resources.Enum.CompliancePackPrintingType))]
    public enum CompliancePackPrintingType : byte
    {
        /// <summary>
        /// Stored as a byte, so codes must stay in 0 to 255. There is a gap between 8 and 22, and
        /// existing codes must not be reused.
        /// </summary>
        None = 0,

        BlisterPack = 1,

        Dispill = 2,

        DistrimedicA4 = 3,

        Dosett = 4,

        EcoPill = 5,

        Jones = 6,

        Manrex = 7,

        DistrimedicLetter = 8,

        /// <summary>
        /// The codes jump from 8 to 22 and are explicit, so nothing takes codes 9 to 21 by
        /// position.
        /// </summary>
        PacMed = 22,

        SynMed = 23,

        Parata = 24,

        FastFill = 25,

        JonesFlexRx = 26,

        JonesFlexRxLight = 27,
        /// <summary>
        /// Each of these still has an explicit code, continuing in sequence from 27.
        /// </summary>
        HealthMarkEyeCon = 28,
        ScriptPro = 29,
        KirbyLester = 30,
        Km3a = 31,
        CompliancePackImprinter = 32,
        /// <summary>
        /// Compliance pack imprinter, in centimetres.
        /// </summary>
        CompliancePackImprinterCm = 33,
        /// <summary>
        /// Compliance pack printed on an Epson LX-350.
        /// </summary>
        CompliancePackEpsonLx350 = 34,
        /// <summary>
        /// Compliance pack printed on a TX650.
        /// </summary>
        CompliancePackTx650 = 35,
        /// <summary>
        /// Compliance pack printed on a TX650, 15 cells or fewer.
        /// </summary>
        CompliancePackTx650Le15 = 36,
        /// <summary>
        /// Compliance pack printed on a TX650, 15 cells or more.
        /// </summary>
        CompliancePackTx650Ge15 = 37,
        /// <summary>
        /// Compliance pack sent to a dispenser rather than printed.
        /// </summary>
        SendToDispenser = 38
    }
}
