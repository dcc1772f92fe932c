namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Stored as short; 3, 4, 6 and 7 are not used by any application, so existing values must not
    /// be renumbered.
    /// </summary>
    public enum RoleAccessApplication : short
    {
        None = 0,
        AdminTools = 1,
        Mobile = 2,
        /// <summary>
        /// 5 is the value RoleAccessCyvivex refers to as its application.
        /// </summary>
        Cyvivex = 5,
        Conversion = 8,
        Report = 9,
        Signoff = 10,
        Commerce = 11,
        Ordering = 12
    }
}
