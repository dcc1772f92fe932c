/*
 * Serializable contract carrying one flag saying a user works offline, under a fixed contract name
 * and namespace.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Common
{
    [DataContract(Name = "OfflineStatus", Namespace = "http://tempuri.org/")]
    public class OfflineStatusDataContract
    {
        /// <summary>
        /// These constants repeat the attribute's Name and Namespace; change them together so they
        /// keep agreeing.
        /// </summary>
        public const string HeaderName = "OfflineStatus";
        public const string NamespaceUri = "http://tempuri.org/";

        [DataMember]
        public bool IsDisUserWorkingOffline { get; set; }
    }
}
