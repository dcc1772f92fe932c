using System;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Class to store the Id of the modified parameter
    /// </summary>
    public class ConfigurationChanged
    {
        /// <summary>
        /// tenant Id
        /// </summary>
        public short TenantId { get; set; }

        /// <summary>
        /// parameter Id
        /// </summary>
        public Guid ParameterUniqueId { get; set; }
    }
}
