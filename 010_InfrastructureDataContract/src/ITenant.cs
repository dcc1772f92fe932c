using System;

namespace Infrastructure.DataContract
{
    /// <summary>
    /// A tenant
    /// </summary>
    public interface ITenant : ICloneable
    {
        /// <summary>
        /// Tenant identifier
        /// </summary>
        short Id { get; }

        /// <summary>
        /// Tenant name
        /// </summary>
        string Name { get; }
    }
}
