/*
 * Lists the images attached to one numbered record. TableReference names which association table
 * that number belongs to, and the attachment date is optional.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.File.Enum;

namespace Pharmacy.DataContract.ProfessionalService
{
    [DataContract]
    public class ProfessionalServiceAttachedImagesDataContract : DataContractBase
    {
        [DataMember]
        public long Number { get; set; }

        [DataMember]
        public FileAssociationTableReference TableReference { get; set; }

        [DataMember]
        public Guid[] AttachedImages { get; set; }

        [DataMember]
        public DateTime? AttachedDate { get; set; }
    }
}
