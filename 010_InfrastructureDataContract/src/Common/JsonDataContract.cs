/*
 * Serializable carrier for a piece of text held in Data.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Common
{
    [DataContract]
    public class JsonDataContract
    {
        /// <summary>
        /// True for null, for empty, or for the literal text null, which is how JSON writes a null
        /// value.
        /// </summary>
        public bool IsDataNull()
        {
            return string.IsNullOrEmpty(Data) || Data == "null";
        }

        [DataMember]
        public string Data { get; set; }

    }
}
