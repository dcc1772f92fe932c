using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Defines the ReadAllConfigurationsDataContract class.  
    /// It contains the configuration read criteria.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible"), 
    DataContract]
    public class ReadAllConfigurationsDataContract : DataContractBase
    {
        /// <summary>
        /// Gets or sets a value indicating whether to gets the full configuration list or excludes the applied ones.
        /// </summary>
        /// <value>True to return full list, otherwise returns false.</value>
        public bool GetFullList { get; set; }

        /// <summary>
        /// Gets or sets the owner category of the configuration
        /// </summary>
        [DataMember]
        public ConfigurationCategory OwnerCategory { set; get; }

        /// <summary>
        /// Gets or sets the unique identifier of the owner configuration category
        /// </summary>
        [DataMember]
        public Guid? OwnerUniqueId { set; get; }

        /// <summary>
        /// Gets or sets the unique identifier of the workstation for getting user configurations.
        /// </summary>
        [DataMember]
        public Guid? WorkstationUniqueIdForUserCascade { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether system parameters should be loaded. 
        /// </summary>
        [DataMember]
        public bool IncludeSystemParameters { set; get; } 
    }
}
