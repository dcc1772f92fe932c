using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem.Enum;

namespace Pharmacy.DataContract.Transaction
{
	/// <summary>
	/// Represents a work order delivery <see cref="DataContractBase"/>.
	/// </summary>
	[DataContract]
	public class WorkOrderDeliveryDataContract : DataContractBase
	{
		/// <summary>
		/// This value is not a data member, so it is not serialized and is lost across a service
		/// boundary.
		/// </summary>
		public short TenantIdInternal { get; set; }

		/// <summary>
		/// Gets or sets the work order.
		/// </summary>
		/// <value>
		/// The work order.
		/// </value>
		[DataMember]
		public DataContractBase WorkOrder { get; set; }

		/// <summary>
		/// Gets or sets the carrier.
		/// </summary>
		/// <value>
		/// The carrier.
		/// </value>
		[DataMember]
		public DeliveryCarrier Carrier { get; set; }

		/// <summary>
		/// Gets or sets the tracking number.
		/// </summary>
		/// <value>
		/// The tracking number.
		/// </value>
		[DataMember]
		public string TrackingNumber { get; set; }
		
		/// <summary>
		/// Gets or sets the received date.
		/// </summary>
		/// <value>
		/// The received date.
		/// </value>
		[DataMember]
		public DateTime? ReceivedDate { get; set; }

		/// <summary>
		/// Gets or sets who received the delivery.
		/// </summary>
		/// <value>
		/// Who received the delivery.
		/// </value>
		[DataMember]
		public string ReceivedBy { get; set; }

		/// <summary>
		/// Gets or sets the received comment.
		/// </summary>
		/// <value>
		/// The received comment.
		/// </value>
		[DataMember]
		public string ReceivedComment { get; set; }

		/// <summary>
		/// Gets or sets the note.
		/// </summary>
		/// <value>
		/// The note.
		/// </value>
		[DataMember]
		public string Note { get; set; }

		/// <summary>
		/// Gets or sets the creation user unique id.
		/// </summary>
		/// <value>
		/// The creation user unique id.
		/// </value>
		[DataMember]
		public Guid CreationUserUniqueId { get; set; }

		/// <summary>
		/// Gets or sets the creation date.
		/// </summary>
		/// <value>
		/// The creation date.
		/// </value>
		[DataMember]
		public DateTime CreationDate { get; set; }

		/// <summary>
		/// Gets or sets the modification user unique id.
		/// </summary>
		/// <value>
		/// The modification user unique id.
		/// </value>
		[DataMember]
		public Guid? ModificationUserUniqueId { get; set; }

		/// <summary>
		/// Gets or sets the modification date.
		/// </summary>
		/// <value>
		/// The modification date.
		/// </value>
		[DataMember]
		public DateTime? ModificationDate { get; set; }

		/// <summary>
		/// Gets or sets the deleted.
		/// </summary>
		/// <value>
		/// The deleted.
		/// </value>
		[DataMember]
		public DateTime? Deleted { get; set; }

		/// <summary>
		/// Gets or sets the delivery index.
		/// </summary>
		/// <value>
		/// The delivery index.
		/// </value>
		[DataMember]
		public int? DeliveryIndex { get; set; }
	}

    public static class WorkOrderDeliveryDataContractExtensions
    {
		/// <summary>
		/// A delivery counts as delivered exactly when it has a received date; a null delivery
		/// counts as not delivered.
		/// </summary>
		public static bool IsDelivered(this WorkOrderDeliveryDataContract workOrderDelivery)
		{
			return
				(workOrderDelivery == null)
					? false
					: (workOrderDelivery.ReceivedDate != null);					
		}

		/// <summary>
		/// The order number is formatted with the invariant culture so it never picks up group
		/// separators. For example, order 1234 with DeliveryIndex 2 gives "1234-2", and without an
		/// index it gives "1234".
		/// </summary>
		public static string DeliveryOrderNumber(this WorkOrderDeliveryDataContract workOrderDelivery, long workOrderNum)
		{
			if (workOrderDelivery == null)
				return null;

			var deliveryOrderNumber = workOrderNum.ToString(System.Globalization.CultureInfo.InvariantCulture);
			
			if (workOrderDelivery.DeliveryIndex != null)
				deliveryOrderNumber += "-" + workOrderDelivery.DeliveryIndex;

			return deliveryOrderNumber;
		}
    }
}
