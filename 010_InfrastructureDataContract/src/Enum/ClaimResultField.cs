namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Fields of a claim result
    /// </summary>
    public enum ClaimResultField : short
    {
        /// <summary>
        /// The numeric codes 0 to 6 are fixed explicitly and are stored as short, so the values of
        /// existing members must not change.
        /// </summary>
        RamqDatConsiMois = 0,

        RamqMntAssuRamqMois = 1,

        RamqMntFrnchMois = 2,

        RamqMntCoassMois = 3,

        RamqMntCumulContbMois = 4,

        RamqMntRsiduAvnPlafMois = 5,

        RamqDatCalcRenouOrdnc = 6,

        /// <summary>
        /// Due date of the renewal
        /// </summary>
        FieldDueDate = 7,

        /// <summary>
        /// Result code 33
        /// </summary>
        Code33 = 8,

        /// <summary>
        /// Code of the contribution month
        /// </summary>
        ContributionMonthCode = 9,

        /// <summary>
        /// Cumulative contribution
        /// </summary>
        CumulativeContribution = 10,

        /// <summary>
        /// Deductible credit
        /// </summary>
        DeductibleCredit = 11,
        FirstDetailMonth = 12
    }
}
