/*
 * Links a stored file, by its numeric FileInfoId, to a record in the table that TableReference
 * names, with the attach date.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.File.Enum;

namespace Pharmacy.DataContract.File
{
    [DataContract]
    public class FileAssociationDataContract : DataContractBase
    {
        [DataMember]
        public long FileInfoId { get; set; }

        [DataMember]
        public FileAssociationTableReference TableReference { get; set; }

        /// <summary>
        /// Both reference keys are nullable, so a record can be named by number, by guid, or by
        /// neither.
        /// </summary>
        [DataMember]
        public long? ReferenceId { get; set; }

        [DataMember]
        public DateTime AttachedDate { get; set; }

        [DataMember]
        public Guid? ReferenceUniqueId { get; set; }
    }
}
