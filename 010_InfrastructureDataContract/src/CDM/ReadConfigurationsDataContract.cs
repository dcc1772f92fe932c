/*
 * Defines an empty configuration contract that derives from DataContractBase, and a
 * CollectionDataContract list of them that serializes as a plain collection.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadConfigurationDataContract : DataContractBase
    {
    }

    [CollectionDataContract]
    public class ReadConfigurationsDataContract : List<ReadConfigurationDataContract>
    {
        /// <summary>
        /// Written out because declaring the copying constructor removes the implicit parameterless
        /// one.
        /// </summary>
        public ReadConfigurationsDataContract()
        {
        }

        /// <summary>
        /// List's own constructor copies the sequence, and it throws ArgumentNullException when
        /// given null.
        /// </summary>
        public ReadConfigurationsDataContract(IEnumerable<ReadConfigurationDataContract> collection) : base(collection)
        { }
    }
}
