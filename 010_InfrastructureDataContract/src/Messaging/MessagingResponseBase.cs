/*
 * Base type of the messaging replies here; it carries an Exception object back to the caller.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class MessagingResponseBase
    {
        [DataMember]
        public Exception Exception { get; set; }
    }
}
