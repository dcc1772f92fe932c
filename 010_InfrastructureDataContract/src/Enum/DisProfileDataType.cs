namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// disponible relativement au type DisProfile - Drug it's whole list
    /// </summary>
    public enum DisProfileDataType : int
    {
        /// <summary>
        /// Avec profil et rx summary
        /// </summary>
        All = 0,

        /// <summary>
        /// Le profil seulment
        /// </summary>
        ProfileData = 1,

        /// <summary>
        /// Le sumary de prescription au complet
        /// </summary>
        RxSummaryData = 2,
        Pharmacist = 3,

        /// <summary>
        /// A filtered profile result.
        /// </summary>
        Filtered = 4,

        /// <summary>
        /// The profile of the patient's secondary health number.
        /// </summary>
        Secondary = 5
    }
}
