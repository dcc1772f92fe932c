/*
 * Serializable map from long keys to lists of strings; the constructor starts it empty, but
 * deserialization does not run it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Common
{
    [DataContract]
    public class DirtyFlagsDataContract
    {
        public DirtyFlagsDataContract()
        {
            DirtyFlags = new Dictionary<long, List<string>>();
        }

        [DataMember]
        public Dictionary<long, List<string>> DirtyFlags { get; set; }
    }
}
