/*
 * Patient portal request for a prescription that extends the TorsaTro new-request base. It adds
 * the selected prescription service, delivery details, release date, contact data, the requested
 * action and optional refill modifications. ToWorkflowPrescriptionContext turns it into a
 * WorkflowPrescriptionContextDataContract for a prescription workflow. The ids and numbers come
 * from PrescriptionService when it is present, and the refill details come from Modification or,
 * when there is none, from the Delivery flag.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.TorsaTro.Enum;
using Pharmacy.DataContract.Prescription;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    [DataContract]
    public class WorkflowPatientPortalProcessRequestDataContract : TorsaTroNewRequestCommonDataContract
    {
       
        [DataMember]
        public Guid RequestPrescriptionUniqueId { get; set; }

        [DataMember]
        public bool IsNarcotic { get; set; }

        [DataMember]
        public PrescriptionServiceDataContract PrescriptionService { get; set; }

        [DataMember]
        public bool Delivery { get; set; }

        [DataMember]
        public TorsaTroDeliveryDataContract DeliveryInfo { get; set; }

        [DataMember]
        public DateTime ReleaseDate { get; set; }

        [DataMember]
        public string PrescriptionComments { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }

        [DataMember]
        public PatientPortalRequestAction Action { get; set; }

        [DataMember]
        public RefillWithModificationDataContract Modification { get; set; }

        [DataMember]
        public bool IsSelected { get; set; }

        [DataMember]
        public bool IsCancel { get; set; }

        [DataMember]
        public Patient.TaskItemDataContract TaskItem { get; set; }

        /// <summary>
        /// Marks the request as coming through the TorsaTro channel.
        /// </summary>
        [DataMember]
        public bool IsTorsaTro { get; set; }

        /// <summary>
        /// IsSelected is always copied. With a null PrescriptionService the ids keep their defaults
        /// (Guid.Empty and 0). With a null Modification, ServiceDate, QtyIssued, DaysSupply and
        /// WorkDate stay null, and the release status comes from Delivery: true gives ToBeDelivered
        /// and false gives ToBeDispatched.
        /// </summary>
        public WorkflowPrescriptionContextDataContract ToWorkflowPrescriptionContext()
        {
            var result = new WorkflowPrescriptionContextDataContract
            {
                // Force IsSelect in all cases
                IsSelected = IsSelected,
            };

            if (this.PrescriptionService != null)
            {
                // PrescriptionSpecific and PrescriptionServiceSpecific are read without checks, so
                // both must be non-null whenever PrescriptionService is set.
                result.PrescriptionIdentifier = this.PrescriptionService.PrescriptionSpecific.PrescriptionIdentifier;
                result.PrescriptionSpecificId = this.PrescriptionService.PrescriptionSpecific.UniqueId;
                // The explicit casts turn RxNumber and TxNumber into the long values the context
                // stores.
                result.PrescriptionRxNumber = (long)this.PrescriptionService.PrescriptionSpecific.RxNumber;
                result.PrescriptionTxNumber = (long)this.PrescriptionService.PrescriptionServiceSpecific.TxNumber;
                result.PrescriptionServiceSpecificId = this.PrescriptionService.PrescriptionServiceSpecific.UniqueId;
                result.LegalStatus = this.PrescriptionService.PrescriptionSpecific.RxLegalStatus;
            }

            if (this.Modification == null)
            {
                result.IsRefillWithMoreModifications = false;
                result.ReleaseStatus = this.Delivery ? Infrastructure.DataContract.Enum.ReleaseStatus.ToBeDelivered: Infrastructure.DataContract.Enum.ReleaseStatus.ToBeDispatched;
            }
            else
            {
                result.ServiceDate = this.Modification.ServiceDate;
                result.QtyIssued = this.Modification.QtyIssued;
                result.DaysSupply = this.Modification.DaysSupply;
                result.IsRefillWithMoreModifications = this.Modification.IsRefillWithMoreModifications;
                result.ReleaseStatus = this.Modification.ReleaseStatus;
                result.WorkDate = Modification.WorkDate;
            }
           

            return result;
        }

    }


}
