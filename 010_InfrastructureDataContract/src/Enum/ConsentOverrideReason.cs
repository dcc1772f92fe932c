namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Raison pour l'actualisation d'un override
    /// </summary>
    public enum ConsentOverrideReason
    {
        /// <summary>
        /// Emergency is 0, the default, and ProfessionalJudgment follows at 1 implicitly.
        /// </summary>
        Emergency = 0,
        ProfessionalJudgment,
        ConsentObtained = 2
    }
}
