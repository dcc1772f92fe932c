namespace Infrastructure.DataContract
{
    /// <summary>
    /// Provides the current tenant
    /// </summary>
    public interface ITenantProvider
    {
        /// <summary>
        /// The current tenant
        /// </summary>
        Tenant Tenant { get; }
    }
}
