using System.Collections.Generic;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Represents the read request parameters for the pack list.
    /// </summary>
    public class PacksByUpcsReadCriteriaDataContract
    {
        /// <summary>
        /// Gets or sets a value indicating whether to include the inventory.
        /// </summary>
        /// <value>
        /// The include inventory.
        /// </value>
        public bool IncludeInventory { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to include the configuration.
        /// </summary>
        /// <value>
        /// The include configuration.
        /// </value>
        public bool IncludeConfiguration { get; set; }

        /// <summary>
        /// List of UPC to retrieve.
        /// </summary>
        public List<string> UpcList { get; set; }
    }
}
