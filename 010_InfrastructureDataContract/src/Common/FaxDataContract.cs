/*
 * Serializable contract carrying one flag that marks a request as a health check.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Common
{
    [DataContract]
    public class FaxDataContract
    {
        [DataMember]
        public bool IsCheckHealthRequest { get; set; }
    }
}
