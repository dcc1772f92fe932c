/*
 * Holds a file's raw bytes and makes deep copies of them.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;

namespace Pharmacy.DataContract.File
{
    [DataContract]
    [UssIncluded(Name = "FileData")]
    public class FileDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        [UssIncluded(Name = "Data")]
        public byte[] Data { get; set; }

        /// <summary>
        /// Data?.ToArray() builds a new byte array, so edits to the copy's bytes leave the source
        /// alone; null Data stays null.
        /// </summary>
        public object Clone()
        {
            return new FileDataContract
            {
                Id = Id,
                Data = Data?.ToArray(),
                UniqueId = UniqueId
            };
        }
    }
}
