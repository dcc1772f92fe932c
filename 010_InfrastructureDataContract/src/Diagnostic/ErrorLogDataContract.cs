/*
 * Serializable error log entry carrying license, user, client, machine and address, application
 * name and version, severity, message, stack trace, time, error code, site and operating system
 * details.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Diagnostic
{
    #region Namespaces

    #endregion

    /// <summary>
    /// The explicit Namespace fixes the contract's XML namespace, so sender and receiver must use
    /// the same value for the members to match.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Diagnostic.DataContract")]
    public class ErrorLogDataContract
    {
        #region Properties

        [DataMember]
        public Guid License { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public Guid? ClientUniqueId { get; set; }

        [DataMember]
        public string ClientName { get; set; }

        /// <summary>
        /// IsRequired makes deserialization throw a SerializationException when this element is
        /// missing; the same holds for each other member marked IsRequired = true.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string MachineName { get; set; }

        [DataMember]
        public string IpAddress { get; set; }

        [DataMember(IsRequired = true)]
        public string ApplicationName { get; set; }

        [DataMember(IsRequired = true)]
        public string ApplicationVersion { get; set; }

        [DataMember]
        public ErrorSeverity? Severity { get; set; }

        [DataMember(IsRequired = true)]
        public string Message { get; set; }

        [DataMember(IsRequired = true)]
        public string StackTrace { get; set; }

        [DataMember(IsRequired = true)]
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// Order 2 and 3 put ErrorCode and SiteName after all members without an Order, which are
        /// written first in alphabetical order.
        /// </summary>
        [DataMember(IsRequired = false, Order = 2)]
        public int ErrorCode { get; set; }

        [DataMember(IsRequired = false, Order = 3)]
        public string SiteName { get; set; }

        [DataMember(IsRequired = true)]
        public string OperatingSystemInformation { get; set; }

        #endregion
    }
}
