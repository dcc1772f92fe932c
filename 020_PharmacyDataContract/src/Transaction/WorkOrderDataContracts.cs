/*
 * Declares the request and result contracts for work order operations: moving AR details between
 * work orders, reading everything tied to one work order, fetching work orders by patient, by user
 * account or by identifiers, changing blocked status, and loading dashboard tile details. Each
 * type is a DataContract whose DataMember properties carry the data; beyond constructors that set
 * an identifier or a list, they hold no logic.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Notification;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;

namespace Pharmacy.DataContract.Transaction
{
    [DataContract]
    public class MoveARDetailsToExistingWorkOrderRequestDataContract
    {
        /// <summary>
        /// Several AR details move in one request, all to the single DestinationWorkOrderUniqueId.
        /// </summary>
        [DataMember]
        public List<Guid> ARDetailUniqueIds { get; set; }

        [DataMember]
        public Guid DestinationWorkOrderUniqueId { get; set; }
    }

    [DataContract]
    public class ReadAllForWorkOrderResultDataContract
    {
        [DataMember]
        public Guid WorkOrderUniqueId { get; set; }

        [DataMember]
        public List<ARDetailDataContract> ARDetails { get; set; }

        [DataMember]
        public List<ARPaymentDataContract> Payments { get; set; }

        [DataMember]
        public List<ARInvoiceDataContract> Invoices { get; set; }

        /// <summary>
        /// A second list of the same type as ARDetails; nothing in this type relates or
        /// deduplicates the two.
        /// </summary>
        [DataMember]
        public List<ARDetailDataContract> CurrentDetails { get; set; }

        [DataMember]
        public List<TaskItemDataContract> RxDataEntryTasks { get; set; }

        [DataMember]
        public List<WorkOrderNoteDataContract> Notes { get; set; }

        [DataMember]
        public List<WorkOrderPatientDataContract> WorkOrderPatients { get; set; }

        [DataMember]
        public List<NotificationRecipientDataContract> NotificationRecipients { get; set; }
    }

    #region New DataContracts
      
    [DataContract]
    public class GetPatientWorkOrdersRequestDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }
        
        /// <summary>
        /// Each Load flag defaults to false when left unset.
        /// </summary>
        [DataMember]
        public bool LoadPharmacyLinkUserAccounts { get; set; }

        [DataMember]
        public bool LoadDeliveries { get; set; }

        [DataMember]
        public bool LoadDetailCounts { get; set; }
    }
    
    [DataContract]
    public class GetUserAccountWorkOrdersRequestDataContract
    {
        [DataMember]
        public Guid UserAccount { get; set; }

        [DataMember]
        public bool InvoicedOnly { get; set; }
    }

    [DataContract]
    public class GetWorkOrderRequestDataContract : BaseGetWorkOrderRequestDataContract
    {
        /// <summary>
        /// Has no parameterless constructor, so callers must pass the identifier when creating it.
        /// </summary>
        public GetWorkOrderRequestDataContract(Guid workOrderUniqueId)
        {
            WorkOrderUniqueId = workOrderUniqueId;
        }

        #region Properties
        
        [DataMember]
        public Guid WorkOrderUniqueId { get; set; }

        #endregion
    }

    [DataContract]
    public class GetRxDataEntryDashboardTileDetailsRequestDataContract
    {
        /// <summary>
        /// Nullable, matching UserAccountGuid on the dashboard tile, so a tile without a user
        /// account can still be requested.
        /// </summary>
        [DataMember]
        public Guid? UserAccountGuid { get; set; }

        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public IEnumerable<Guid> WorkOrderUniqueIds { get; set; }
    }

    [DataContract]
    public class ChangeWorkOrderBlockedStatusRequestDataContract
    {
        [DataMember]
        public Guid WorkOrderUniqueId { get; set; }

        /// <summary>
        /// The same request both sets and clears blocking, and Note travels with either direction.
        /// </summary>
        [DataMember]
        public bool Blocked { get; set; }

        [DataMember]
        public string Note { get; set; }
    }

    [DataContract]
    public class GetWorkOrdersRequestDataContract : BaseGetWorkOrderRequestDataContract
    {
        public GetWorkOrdersRequestDataContract(IEnumerable<Guid> workOrderUniqueIds)
        {
            // Keeps the caller's sequence as given; if it is a deferred query, it is enumerated
            // only when read, not here.
            WorkOrderUniqueIds = workOrderUniqueIds;
        }

        #region Properties
        
        [DataMember]
        public IEnumerable<Guid> WorkOrderUniqueIds { get; set; }

        #endregion
    }

    [DataContract]
    public class RxDataEntryDashboardTileDetailsDataContract
    {
        /// <summary>
        /// Full patient records, where RxDataEntryDashboardTileDataContract carries only names and
        /// identifiers.
        /// </summary>
        [DataMember]
        public PatientDataContract FullPatient { get; set; }
        
        [DataMember]
        public PatientDataContract ResponsibleFullPatient { get; set; }
        
        /// <summary>
        /// Each entry pairs a work order with its tasks and AR details.
        /// </summary>
        [DataMember]
        public List<RxDataEntryWorkOrderDataContract> WorkOrders { get; set; }
    }

    #endregion
}
