/*
 * Messaging error payload carrying a message, the caught exception's message and stack trace as
 * plain strings, and an error type; all four are data members.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Error
{
    [Serializable]
    [DataContract]
    public class MessagingJalsavanError
    {
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string ExceptionMessage { get; set; }

        [DataMember]
        public string ExceptionStackStrace { get; set; }

        [DataMember]
        public Enum.MessagingJalsavanExceptionErrorType Type { get; set; }
    }
}
