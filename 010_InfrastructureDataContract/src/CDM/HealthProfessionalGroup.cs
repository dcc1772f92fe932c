namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Health professional search group type
    /// </summary>
    public enum HealthProfessionalGroup
    {
        /// <summary>
        /// None
        /// </summary>
        None,

        /// <summary>
        /// Get the recent connection from the applciation user
        /// </summary>
        Recent,

        /// <summary>
        /// Get the health professionals that refer this establishment
        /// </summary>
        FromPatientCareProvider,

        WithinSystem
    }
}
