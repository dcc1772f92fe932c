/*
 * Byte-backed special-consideration kinds with resource text; members before CodeDUrgence take
 * implicit values 0 to 25.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Infrastructure.DataContract.Resources.Enum.SpecialConsiderationType))]
    public enum SpecialConsiderationType : byte
    {
        InterventionCode,
        Program,
        ServiceCode,
        ServiceType,
        Invoicing,
        MedicalReason,
        Authorization,
        Carrier,
        JustificationCode,
        Other,
        ExceptionCDProgram,
        SpecialClinic,
        TherapeuticClass,
        LimitedUse,
        ProductSpecialConsideration,
        RamqCode,
        RamqServiceType,
        ScfSpecialConsideration,
        SpecialInterventionCode,
        ThirdPartyCode,
        Unknown,
        DIN,
        ProgramCode,
        SpecialPrograms,
        StatAddInfo29OutsideProvince,
        StatAddInfo32OutsideProvince,
        /// <summary>
        /// The explicit 26 continues the sequence after StatAddInfo32OutsideProvince (25); a member
        /// inserted above this line would take 26 itself, giving two names one value.
        /// </summary>
        CodeDUrgence = 26,
        RFU = 27,
        ExceptionCode = 28,
        OdbException = 29,
        ExemptedFromClaiming = 30
    }
}
