using System;
#if PHARMANET
#else
#endif
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PatientPrescriptionTransferAggregateDataContract
    {
        [DataMember]
        public long PatientId { get; set; }

        #region Patient Information

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string PrimaryPhoneNumber { get; set; }

        [DataMember]
        public string PrimaryPhoneExtension { get; set; }
        
        #endregion

        #region Prescriber

        [DataMember]
        public Guid? PrescriberUniqueId { get; set; }
        
        #endregion

        #region Pharmacist

        [DataMember]
        public Guid? PharmacistUniqueId { get; set; }

        [DataMember]
        public string Licence { get; set; }

        [DataMember]
        public string HealthProfessionalLastName { get; set; }

        [DataMember]
        public string HealthProfessionalFirstName { get; set; }
        #endregion

        #region Prescription Information

        [DataMember]
        public long PrescriptionId { get; set; }

        [DataMember]
        public long RxNumber { get; set; }

        [DataMember]
        public DateTime? WrittenDate { get; set; }

        [DataMember]
        public PrescriptionAttribute? PrescriptionAttribute { get; set; }

        [DataMember]
        public DateTime? CompleteTransferOutDate { get; set; }

        #endregion

        [DataMember]
        public TransferDataContract TransferDataContract { get; set; }

        [DataMember]   
        public decimal? QtyTotalRemaining
        {
            get
            {
                return QtyTotalPrescribed != null && QtyTotalIssued != null
                    ? QtyTotalPrescribed.Value - QtyTotalIssued.Value
                    : (decimal?)null;
            }
        }

        [DataMember]
        public decimal? QtyTotalIssued { get; set; }

        [DataMember]
        public decimal? QtyTotalPrescribed { get; set; }

        #region Product

        [DataMember]
        public Guid? ProductUniqueId { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        [DataMember]
        public string ProductStrength { get; set; }

        [DataMember]
        public string ProductForm { get; set; }

        [DataMember]
        public decimal? TotalCost { get; set; }

        [DataMember]
        public string ManufacturerName { get; set; }

        [DataMember]
        public string ContactPharmacistLastName { get; set; }

        [DataMember]
        public string ContactPharmacistFirstName { get; set; }

        #endregion
    }
}
