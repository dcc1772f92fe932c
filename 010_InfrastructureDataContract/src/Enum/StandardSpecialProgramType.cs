namespace Infrastructure.DataContract.Enum
{
    public enum StandardSpecialProgramType
    {
        /// <summary>
        /// Implicit values: PRG = 0, TherapeuticIndication = 1, Insurance = 2.
        /// </summary>
        PRG,
        TherapeuticIndication,
        Insurance,
        /// <summary>
        /// Exceptional medication program.
        /// </summary>
        Exceptional = 3,
        OdbTherapeuticClass = 4
    }
}
