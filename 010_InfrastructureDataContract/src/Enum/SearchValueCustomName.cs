namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// All the custom property name of the different provider names.
    /// </summary>
    public enum SearchValueCustomName
    {
        /// <summary>
        /// Values are contiguous from 0 and name the custom search properties.
        /// </summary>
        RxNumber = 0,

        TxNumber = 1,

        UpcPackId = 2,

        ProfessionalServiceNumber = 3,

        PrescriptionIdentifiers = 4,

        ProfessionalServiceUniqueIds = 5,
    }
}
