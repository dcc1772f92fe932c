/*
 * Describes a prescription notification in which PrescriptionNotificationOperation says what
 * happened and the other members hold the payload for that case, such as ids, Rx numbers, a
 * prescription service to display, a secondary Phn, Dis history or a Dis status update. The
 * two-argument constructor builds the UpdateDisStatus case in one step by setting the operation
 * and filling UpdateDisStatusNotification. The parameterless constructor leaves every member at
 * its default. UpdateDisStatusNotificationDataContract is the small payload used for that one
 * case.
 */
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using System;

namespace Pharmacy.DataContract.Workflow
{
    [System.Runtime.Serialization.DataContract]
    public class PrescriptionNotificationDataContract
    {
        /// <summary>
        /// Lets callers build any other operation by setting properties directly;
        /// UpdateDisStatusNotification stays null here.
        /// </summary>
        public PrescriptionNotificationDataContract() { }

        public PrescriptionNotificationDataContract(string rxDisNumber, DisPrescriptionActionStatus disStatus)
        {
            // The operation tells receivers to read UpdateDisStatusNotification for this message.
            this.PrescriptionNotificationOperation = PrescriptionNotificationOperation.UpdateDisStatus;
            this.UpdateDisStatusNotification = new UpdateDisStatusNotificationDataContract
            {
                RxDisNumber = rxDisNumber,
                DisStatus = disStatus
            };

        }

        [System.Runtime.Serialization.DataMember]
        public PrescriptionNotificationOperation PrescriptionNotificationOperation { get; set; }

        [System.Runtime.Serialization.DataMember]
        public Guid PrescriptionUniqueId { get; set; }

        [System.Runtime.Serialization.DataMember]
        public Guid DispenseUniqueId { get; set; }

        [System.Runtime.Serialization.DataMember]
        public long TargetRxNumber { get; set; }

        [System.Runtime.Serialization.DataMember]
        public long NewRxNumber { get; set; }

        [System.Runtime.Serialization.DataMember]
        public PrescriptionServiceDataContract PrescriptionServiceToDisplay { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string SecondaryPhn { get; set; }

        [System.Runtime.Serialization.DataMember]
        public DisMedicationPrescriptionHistResponseDataContract DisListMedicationPrescriptionHist { get; set; }

        [System.Runtime.Serialization.DataMember]
        public UpdateDisStatusNotificationDataContract UpdateDisStatusNotification { get; set; }
    }


    [System.Runtime.Serialization.DataContract]
    public class UpdateDisStatusNotificationDataContract
    {
        [System.Runtime.Serialization.DataMember]
        public string RxDisNumber { get; set; }

        [System.Runtime.Serialization.DataMember]
        public DisPrescriptionActionStatus DisStatus { get; set; }
    }
}
