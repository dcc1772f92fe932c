using Infrastructure.DataContract;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Data contract pour abandonner une prescription et montrer l'état de retour aux utilisateurs
    /// </summary>
    [DataContract]
    public class WorkflowAbortPrescriptionDataContract : DataContractBase
    {

        /// <summary>
        /// Identifiant du patient
        /// </summary>
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// Identifiant du prescripteur associé à l’état de la prescription
        /// </summary>
        [DataMember]
        public Guid? RxStatusPrescriberUniqueId { get; set; }

        /// <summary>
        /// Numéro prescription du DIS
        /// </summary>
        [DataMember]
        public string RxDisNumber { get; set; }

        /// <summary>
        /// Raison d’abandon de la prescription doit avoir ‘old value’ de l’état de la prescription
        /// </summary>
        [DataMember]
        public Guid? RxStatusDetail { get; set; }

        /// <summary>
        /// Pour recevoir la raison d’abort
        /// </summary>
        [DataMember]
        public Guid? RxReleaseDetail { get; set; }

        /// <summary>
        /// Pour recevoir la note associée à l’abort
        /// </summary>
        [DataMember]
        public NoteDataContract RxStatusNote { get; set; }

        /// <summary>
        /// Pour recevoir l’état du RxStatusDateTime
        /// </summary>
        [DataMember]
        public DateTime? RxStatusDateTime { get; set; }

        /// <summary>
        /// Pour recevoir l’état du RxStatusReleaseDateTime
        /// </summary>
        [DataMember]
        public DateTime? RxStatusReleaseDateTime { get; set; }

        /// <summary>
        /// Numéro de la prescription Qui est en cours de traité
        /// </summary>
        [DataMember]
        public string TxDisNumber { get; set; }

        /// <summary>
        /// Date de la prescription
        /// </summary>
        [DataMember]
        public DateTime? ServiceDate { set; get; }

        /// <summary>
        /// Nom du produit qui est utilisé dans la prescription
        /// </summary>
        [DataMember]
        public string ProductName { get; set; }

        /// <summary>
        /// Identifiant du produit  qui est utilisé dans la prescription
        /// </summary>
        [DataMember]
        public string ProductIdentifier { get; set; }

        /// <summary>
        /// Conversion du data contract au datacontract de prescription services
        /// </summary>
        /// <returns></returns>
        public PrescriptionServiceDataContract ToCurrentPrescriptionServiceDataContract()
        {
            // The nested initializer assigns into the PrescriptionSpecific that the constructor
            // already created, so it throws if the constructor leaves it null.
            var data = new PrescriptionServiceDataContract
            {
                PrescriptionSpecific =
                {
                    PatientUniqueId = PatientUniqueId,
                    RxDisNumber = RxDisNumber
                }
            };

            // This guarantees a non-null RxNumber, so consumers of the converted contract never
            // see null here and get 0 instead.
            if (data.PrescriptionSpecific.RxNumber == null)
            {
                data.PrescriptionSpecific.RxNumber = 0;
            }

            // A release detail takes precedence, so if both details are set, RxStatusDetail and
            // the status note and dates are not copied. If neither is set, RxStatus keeps its
            // constructor default.
            if (RxReleaseDetail.HasValue)
            {
                data.PrescriptionSpecific.RxStatus = RxStatus.None;
                data.PrescriptionSpecific.RxReleaseDetail = RxReleaseDetail.Value;
            }
            else if (RxStatusDetail.HasValue)
            {
                // Only this branch carries the note and the two status dates, so they are dropped
                // whenever a release detail is present.
                data.PrescriptionSpecific.RxStatus = RxStatus.Stopped;
                data.PrescriptionSpecific.RxStatusDetail = RxStatusDetail;
                data.PrescriptionSpecific.RxStatusNote = RxStatusNote;
                data.PrescriptionSpecific.RxStatusDateTime = RxStatusDateTime;
                data.PrescriptionSpecific.RxStatusReleaseDateTime = RxStatusReleaseDateTime;
            }
            // These are copied whichever branch ran, including when neither detail is set.
            data.PrescriptionServiceSpecific.TxDisNumber = TxDisNumber;
            data.PrescriptionServiceSpecific.ServiceDate = ServiceDate;
            data.Common.ProductName = ProductName;
            data.Common.ProductIdentifier = ProductIdentifier;

            return data;
        }

        /// <summary>
        /// Conversion du data contract au data contract de prescription services
        /// </summary>
        /// <returns></returns>
        public PrescriptionServiceDataContract ToOriginalPrescriptionServiceDataContract()
        {
            // This builds the state of the original prescription, which mirrors the current one: a
            // release gives Stopped here, while a status detail alone gives None.
            var data = new PrescriptionServiceDataContract
            {
                PrescriptionSpecific =
                {
                    PatientUniqueId = PatientUniqueId,
                    RxDisNumber = RxDisNumber
                }
            };

            // This applies the same null to 0 default as the current conversion, so both results
            // have a non-null RxNumber.
            if (data.PrescriptionSpecific.RxNumber == null)
            {
                data.PrescriptionSpecific.RxNumber = 0;
            }

            // With a release detail, RxStatusDetail is still copied, even when it is null.
            if (RxReleaseDetail.HasValue)
            {
                data.PrescriptionSpecific.RxStatus = RxStatus.Stopped;
                data.PrescriptionSpecific.RxStatusDetail = RxStatusDetail;
            }
            else if (RxStatusDetail.HasValue)
            {
                // Neither the note, the dates, the service data nor the product data are copied
                // into the original, so only the patient, the DIS number and the status are set.
                data.PrescriptionSpecific.RxStatus = RxStatus.None;
            }

            return data;
        }
    }
}
