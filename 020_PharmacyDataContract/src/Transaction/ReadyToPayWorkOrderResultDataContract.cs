using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;

namespace Pharmacy.DataContract.Transaction
{
	/// <summary>
	/// Represents a work order that is ready to pay.
	/// </summary>
	[DataContract]
	public class ReadyToPayWorkOrderResultDataContract
	{       
        /// <summary>
		/// Gets or sets the work order unique id.
		/// </summary>
		/// <value>
		/// The work order unique id.
		/// </value>
		[DataMember]
		public Guid WorkOrderUniqueId { get; set; }

		/// <summary>
		/// Gets or sets the work order number.
		/// </summary>
		/// <value>
		/// The work order number.
		/// </value>
		[DataMember]
		public long WorkOrderNum { get; set; }
	}
}
