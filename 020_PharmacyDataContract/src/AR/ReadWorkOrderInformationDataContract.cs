/*
 * Request and response shapes used when a work order is created, modified or refunded, and when
 * the Rx data-entry task editor loads. Requests pass the ids needed to look up a work order, a
 * patient or a responsible party. Responses bundle the work order with related users,
 * prescriptions, patients or establishment.
 */
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Transaction.Enum;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.AR
{
    /// <summary>
    /// Shared by responses that need the linked user accounts and the ids of prescriptions on
    /// active work orders.
    /// </summary>
    [DataContract]
    public class WorkOrderInformationBaseDataContract
    {
        [DataMember]
        public List<PharmacyLinkUserAccountDataContract> UserAccounts { get; set; }
        [DataMember]
        public List<Guid> ActiveWorkOrderPrescriptionUniqueIds { get; set; }
    }

    [DataContract]
    public class GetUpdateWorkOrderInformationRequestDataContract
    {
        /// <summary>
        /// PatientUniqueId is nullable, so a modify request may name only the work order.
        /// </summary>
        [DataMember]
        public Guid WorkOrderUniqueId { get; set; }

        [DataMember]
        public Guid? PatientUniqueId { get; set; }
    }

    #region Modify
    /// <summary>
    /// Returns the work order together with the detail lines a pharmacist added to it.
    /// </summary>
    [DataContract]
    public class UpdateWorkOrderInformationDataContract : WorkOrderInformationBaseDataContract
    {
        [DataMember]
        public WorkOrderDataContract WorkOrder { get; set; }

        [DataMember]
        public List<AR.ARDetailDataContract> PharmacistAdditionDetails { get; set; }
    }
    #endregion

    #region RxDataEntryTaskItemEditor
    [DataContract]
    public class RxDataEntryTaskItemEditorInformationDataContract
    {
        [DataMember]
        public List<PatientDataContract> Patients { get; set; }

        [DataMember]
        public EstablishmentDataContract Establishment { get; set; }
    }

    /// <summary>
    /// The responsible type tells what kind of entity WorkOrderResponsibleUniqueId refers to; the
    /// establishment is optional.
    /// </summary>
    [DataContract]
    public class GetRxDataEntryTaskItemEditorInformationRequestDataContract
    {
        [DataMember]
        public WorkOrderResponsibleType WorkOrderResponsibleType { get; set; }

        [DataMember]
        public Guid WorkOrderResponsibleUniqueId { get; set; }

        [DataMember]
        public Guid? EstablishmentUniqueId { get; set; }
    }

    #endregion

    #region Create

    [DataContract]
    public class GetCreateWorkOrderInformationRequestDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// An enumerable rather than a list, so it may be left null or empty when nothing is
        /// preselected.
        /// </summary>
        [DataMember]
        public IEnumerable<Guid> PreselectedPrescriptionServiceUniqueIds { get; set; }
    }
    #endregion

    #region Refund
    [DataContract]
    public class GetWorkOrderRefundableDetailsRequestDataContract
    {
        /// <summary>
        /// The constructor sets only the work order id; creator full names are loaded only when
        /// LoadCreationUserFullNames is set afterwards.
        /// </summary>
        public GetWorkOrderRefundableDetailsRequestDataContract(System.Guid workOrderUniqueId)
        {
            WorkOrderUniqueId = workOrderUniqueId;
        }

        [DataMember]
        public System.Guid WorkOrderUniqueId { get; set; }

        [DataMember]
        public bool LoadCreationUserFullNames { get; set; }
    }
    #endregion
}
