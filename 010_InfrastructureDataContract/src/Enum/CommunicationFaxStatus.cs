/*
 * Fax delivery states stored as short values. Every member except Unknow carries a Description
 * attribute with an upper-case text code for that state.
 */
using System.ComponentModel;

namespace Infrastructure.DataContract.Enum
{
    public enum CommunicationFaxStatus : short
    {
        /// <summary>
        /// Zero is the default value, so a status that was never set reads as Unknow, which has no
        /// Description.
        /// </summary>
        Unknow = 0,

        [Description("PENDING")]
        Pending = 1,

        [Description("SUCCESS")]
        Success = 2,

        [Description("FAILED")]
        Failed = 3,

        /// <summary>
        /// À ne pas envoyer
        /// </summary>
        [Description("CANCELED")]
        Canceled = 4,

        [Description("AGENT_DOWNLOADED")]
        AgentDownloaded = 5,

        [Description("IN_PROGRESS")]
        InProgress = 6,

        [Description("SENT")]
        Sent = 7,

        [Description("RECEIVED")]
        Received = 8,

        [Description("QUEUED")]
        Queued = 9
    }
}
