/*
 * Carries a prescription's Rx number, an optional Tx number, a file-association table reference
 * and a set of image Guids with an optional attach date, for data-contract serialization.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.File.Enum;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PrescriptionAttachedImagesDataContract : DataContractBase
    {
        /// <summary>
        /// Enterprise Library validation rejects a null RxNumber and also checks the RxNumber
        /// object's own validators.
        /// </summary>
        [DataMember]
        [NotNullValidator(MessageTemplate = "NotNullValidator")]
        [ObjectValidator]
        public RxNumber RxNumber { get; set; }

        [DataMember]
        public TxNumber TxNumber { get; set; }

        [DataMember]
        public FileAssociationTableReference TableReference { get; set; }

        [DataMember]
        public Guid[] AttachedImages { get; set; }

        [DataMember]
        public DateTime? AttachedDate { get; set; }
    }
}
