/*
 * Declares a byte-backed severity enum for data-contract serialization under a fixed contract name
 * and namespace. Every one of its seven members carries EnumMember, so each serializes by its
 * member name.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Diagnostic
{
    [DataContract(Name = "ErrorSeverity", Namespace = "http://schemas.datacontract.org/2004/07/Diagnostic.DataContract.Enum")]
    public enum ErrorSeverity : byte
    {
        [EnumMember]
        NotSpecified = 0,
        [EnumMember]
        Low = 1,
        [EnumMember]
        Normal = 2,
        [EnumMember]
        High = 3,
        [EnumMember]
        Debug = 4,
        [EnumMember]
        Error = 5,
        [EnumMember]
        Trace = 6
    }
}
