/*
 * TorsaTro error payload with an error code and an internal error code, a message, an internal
 * description, a module and an exception type; unlike JalsavanError, InternalDescription here is a
 * data member.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Error
{
    [Serializable]
    [DataContract]
    public class TorsaTroJalsavanError
    {
        [DataMember]
        public int ErrorCode { get; set; }

        [DataMember]
        public string InternalDescription { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public TorsaTroModule Module{ get; set; }

        [DataMember]
        public TorsaTroExceptionType Type { get; set; }

        [DataMember]
        public int InternalErrorCode { get; set; }
    }
}
