/*
 * Notification error payload holding a message, the Exception object itself and a stack trace
 * string, each marked as a data member.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Error
{
    [Serializable]
    [DataContract]
    public class NotificationError
    {
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public Exception Exception { get; set; }

        [DataMember]
        public string StackTrace { get; set; }
    }
}
