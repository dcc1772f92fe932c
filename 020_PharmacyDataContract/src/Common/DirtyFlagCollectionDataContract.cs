/*
 * Serializable map from string keys to lists of strings, started empty by the constructor.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Common
{
    [DataContract]
    public class DirtyFlagCollectionDataContract
    {
        public DirtyFlagCollectionDataContract()
        {
            // Deserialization skips constructors, so this applies only to new instances.
            DirtyFlags = new Dictionary<string, List<string>>();
        }

        [DataMember]
        public Dictionary<string, List<string>> DirtyFlags { get; set; }
    }
}
