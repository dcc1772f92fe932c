/*
 * Response that carries only a count of active task items.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class GetActiveTaskItemResponseDataContract
    {
        [DataMember]
        public int Count { get; set; }
    }
}
