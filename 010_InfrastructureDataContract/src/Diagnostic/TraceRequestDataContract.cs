/*
 * Serializable request for one trace step, naming the step number, the host and the IP it resolved
 * to.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Diagnostic
{
    #region Namespaces

    #endregion

    [DataContract]
    public class TraceRequestDataContract
    {
        #region Properties

        [DataMember]
        public int Step { get; set; }

        [DataMember]
        public string Host { get; set; }

        [DataMember]
        public string ResolvedIp { get; set; }

        #endregion
    }
}
