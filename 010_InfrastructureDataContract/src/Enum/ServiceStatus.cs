namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Represents the status of a service (Active or Inactive)
    /// This is not specific to the ulitmate Health Care Product
    /// </summary>
    public enum ServiceStatus
    {
        /// <summary>
        /// 0 is Inactive, so an unset service reads as inactive.
        /// </summary>
        Inactive = 0,
        Active = 1,
    }
}
