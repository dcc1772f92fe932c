/*
 * Uss error payload carrying an error message and the exception stack trace as serialized strings.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Error
{
    [Serializable]
    [DataContract]
    public class UssJalsavanError
    {
        [DataMember]
        public string ErrorMessage { get; set; }

        [DataMember]
        public string ExceptionStackTrace { get; set; }
    }
}
