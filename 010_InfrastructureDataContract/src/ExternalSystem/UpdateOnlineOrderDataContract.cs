/*
 * Declares the payloads for pharmacy-link tasks that update online order items, manage a payment,
 * or manage a stored payment card, plus the order-item update record they carry. Each task class
 * reports a fixed TaskProgressionType. That property has no DataMember mark, so under
 * data-contract serialization it comes from the class itself and is not part of the serialized
 * data.
 */
#nullable disable
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.Enum;
using Infrastructure.DataContract.ExternalSystem.Interface;

namespace Infrastructure.DataContract.ExternalSystem
{
    [DataContract]
    public class UpdateOnlineOrderDataContract
    {
        /// <summary>
        /// New instances start with an empty list, so callers can add items without first creating
        /// one.
        /// </summary>
        [DataMember] public List<OrderItemUpdateDataContract> OrderItems { get; set; } = new List<OrderItemUpdateDataContract>();

    }

    [DataContract]
    public class ManageOnlineOrderTaskDataContract :
        DataContractBase, 
        IPharmacyLinkTask
    {
        /// <summary>
        /// Constant per class; the task kind follows from which class is used.
        /// </summary>
        public TaskProgressionType TaskProgressionType => TaskProgressionType.PharmacyLinkManageOrderTask;

        [DataMember]
        public UpdateOnlineOrderDataContract UpdateOrderInformation { get; set; }
    }

    [DataContract]
    public class ManagePaymentRequestDataContract : DataContractBase, IPharmacyLinkTask
    {
        public TaskProgressionType TaskProgressionType => TaskProgressionType.PharmacyLinkManagePaymentTask;

        [DataMember]
        public System.Guid ARPaymentUniqueId { get; set; }

        /// <summary>
        /// Tells the task whether to lock the work order. It defaults to false.
        /// </summary>
        [DataMember]
        public bool LockWorkOrder { get; set; }
    }

    [DataContract]
    public class ManagePaymentCardRequestDataContract : DataContractBase, IPharmacyLinkTask
    {
        public TaskProgressionType TaskProgressionType => TaskProgressionType.PharmacyLinkManagePaymentCardTask;

        /// <summary>
        /// Chooses what to do with the card. The other strings carry the card reference, the
        /// capture session and the patient's name, and any of them may be null.
        /// </summary>
        [DataMember]
        public ManagePaymentCardAction ManagePaymentCardAction { get; set; }

        [DataMember]
        public string StorePaymentCardReference { get; set; }

        [DataMember]
        public string CaptureSessionId { get; set; }

        [DataMember]
        public string PatientFirstName { get; set; }

        [DataMember]
        public string PatientLastName { get; set; }
    }

    [DataContract]
    public class OrderItemUpdateDataContract
    {
        [DataMember]
        public string OrderId { get; set; }

        [DataMember]
        public string OrderItemId { get; set; }

        /// <summary>
        /// New status for a single item. OrderId and OrderItemId select which item the status
        /// applies to.
        /// </summary>
        [DataMember]
        public OrderItemStatus Status { get; set; }

        [DataMember]
        public string StatusComment { get; set; }
    }
}
