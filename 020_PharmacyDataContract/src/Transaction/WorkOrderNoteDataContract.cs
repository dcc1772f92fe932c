using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Transaction
{
	/// <summary>
	/// Represents a work order note <see cref="DataContractBase"/>.
	/// </summary>
	public class WorkOrderNoteDataContract : DataContractBase
	{
		/// <summary>
		/// Gets or sets the work order.
		/// </summary>
		/// <value>
		/// The work order.
		/// </value>
		[DataMember]
		public DataContractBase WorkOrder { get; set; }

		/// <summary>
		/// Gets or sets the text.
		/// </summary>
		/// <value>
		/// The text.
		/// </value>
		[DataMember]
		public string Text { get; set; }
		
		/// <summary>
		/// Gets or sets the refund session id.
		/// </summary>
		/// <value>
		/// The refund session id.
		/// </value>
		[DataMember]
		public Guid? RefundSessionId { get; set; }

		/// <summary>
		/// Gets or sets the creation user unique id.
		/// </summary>
		/// <value>
		/// The creation user unique id.
		/// </value>
		[DataMember]
		public Guid CreationUserUniqueId { get; set; }

		/// <summary>
		/// Gets or sets the creation user full name.
		/// </summary>
		/// <value>
		/// The creation user full name.
		/// </value>
		[DataMember]
		public string CreationUserFullName { get; set; }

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
		/// Gets or sets the modification user full name.
		/// </summary>
		/// <value>
		/// The modification user full name.
		/// </value>
		[DataMember]
		public string ModificationUserFullName { get; set; }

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
	}
}
