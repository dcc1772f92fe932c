/*
 * Serializable result of one trace step, holding the request it answers, the responding computer,
 * whether the host IP was found, a result code, the response time and error text.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Diagnostic
{
    #region Namespaces

    #endregion

    [DataContract]
    public class TraceResponseDataContract
    {
        #region Properties

        [DataMember]
        public TraceRequestDataContract Request { get; set; }

        [DataMember]
        public string ComputerName { get; set; }

        [DataMember]
        public bool HasHostIp { get; set; }

        [DataMember]
        public TraceResultCode ResultCode { get; set; }

        [DataMember]
        public long ResponseTime { get; set; }

        [DataMember]
        public string ErrorDetail { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Replaces a null Request with an empty one before formatting, which changes this object,
        /// then writes seven tab-separated fields; ErrorDetail is not included. For example, an
        /// empty request prints Step 0 followed by two empty fields, since null arguments are
        /// formatted as empty text.
        /// </summary>
        public override string ToString()
        {
            if (Request == null)
            {
                Request = new TraceRequestDataContract();
            }
            return string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}",
                Request.Step, Request.Host, Request.ResolvedIp, ComputerName, HasHostIp, ResultCode,
                ResponseTime);
        }

        #endregion
    }
}
