/*
 * Describes one attached image: the file, when it was attached, and the table the association
 * points to.
 */
using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.File.Enum;

namespace Pharmacy.DataContract.File
{
    [DataContract]
    public class AttachedImageDataContract : ICloneable
    {
        [DataMember]
        public Guid FileInfoUniqueId { get; set; }

        [DataMember]
        public DateTime? AttachedDate { get; set; }

        [DataMember]
        public FileAssociationTableReference TableReference { get; set; }

        /// <summary>
        /// Copies each member into a new instance, so later changes to the copy's members never
        /// reach the source.
        /// </summary>
        public object Clone()
        {
            return new AttachedImageDataContract
            {
                FileInfoUniqueId = FileInfoUniqueId,
                AttachedDate = AttachedDate,
                TableReference = TableReference
            };
        }
    }
}
