using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Prescriptions to import from a linked pharmacy, with the target and the patient they are
    /// imported for.
    /// </summary>
    [DataContract]
    public class TransferFromOtherPharmacyDataContract
    {
        #region Transfer

        [DataMember]
        public PrescriptionServicesDataContract RxListToTransfer { get; set; }

        [DataMember]
        public bool IsFullTransfer { get; set; }

        /// <summary>
        /// As entered by the user; read only when IsFullTransfer is false.
        /// </summary>
        [DataMember]
        public string NumberOfTransferredRefills { get; set; }

        [DataMember]
        public bool ImportAsDeferred { get; set; }

        #endregion

        #region Target

        [DataMember]
        public Guid TargetPatientUniqueId { get; set; }

        [DataMember]
        public EstablishmentDataContract TargetEstablishment { get; set; }

        [DataMember]
        public string TargetId { get; set; }

        #endregion

        #region Patient

        /// <summary>
        /// Null when no patient is open.
        /// </summary>
        [DataMember]
        public Guid? CurrentPatientUniqueId { get; set; }

        [DataMember]
        public string SelectedPatientLastName { get; set; }

        [DataMember]
        public string SelectedPatientFirstName { get; set; }

        [DataMember]
        public DateTime? SelectedPatientBirthDate { get; set; }

        [DataMember]
        public PersonGender SelectedPatientGender { get; set; }

        [DataMember]
        public string SelectedPatientPhn { get; set; }

        #endregion
    }
}
