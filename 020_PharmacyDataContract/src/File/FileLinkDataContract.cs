/*
 * Describes one place where a file is linked: the linked item, a first and last name, prescription
 * and professional service numbers, the file association and the attach date.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.File
{
    [DataContract]
    public class FileLinkDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public Guid LinkedItemUniqueId { get; set; }

        [DataMember]
        public string LinkedFirstName { get; set; }

        [DataMember]
        public string LinkedLastName { get; set; }

        [DataMember]
        public long? LinkedPrescriptionRxNumber { get; set; }

        [DataMember]
        public long? LinkedPrescriptionTxNumber { get; set; }

        [DataMember]
        public long? LinkedProfessionalServiceNumber { get; set; }

        [DataMember]
        public FileAssociationDataContract FileAssociation { get; set; }

        [DataMember]
        public DateTime AttachedDate { get; set; }

        /// <summary>
        /// Copies only the two names, the three numbers and AttachedDate. LinkedItemUniqueId,
        /// FileAssociation and the base-class members are not set on the copy, and no member goes
        /// through a nested clone.
        /// </summary>
        public object Clone()
        {
            return new FileLinkDataContract
            {
                LinkedFirstName = LinkedFirstName,
                LinkedLastName = LinkedLastName,
                LinkedPrescriptionRxNumber = LinkedPrescriptionRxNumber,
                LinkedPrescriptionTxNumber = LinkedPrescriptionTxNumber,
                LinkedProfessionalServiceNumber = LinkedProfessionalServiceNumber,
                AttachedDate = AttachedDate
            };
        }
    }
}
