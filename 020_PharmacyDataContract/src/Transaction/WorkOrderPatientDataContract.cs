using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.TaskItem;

namespace Pharmacy.DataContract.Transaction
{
	/// <summary>
	/// Represents a work order patient <see cref="DataContractBase"/>.
	/// </summary>
	public class WorkOrderPatientDataContract : DataContractBase
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets the work order.
		/// </summary>
		/// <value>
		/// The work order.
		/// </value>
		[DataMember]
		public DataContractBase WorkOrder { get; set; }

		/// <summary>
		/// Gets or sets the patient.
		/// </summary>
		/// <value>
		/// The patient.
		/// </value>
		[DataMember]
		public DataContractBase Patient { get; set; }

		/// <summary>
		/// Gets or sets the patient last name.
		/// </summary>
		/// <value>
		/// The patient last name.
		/// </value>
		[DataMember]
		public string PatientLastName { get; set; }

		/// <summary>
		/// Gets or sets the patient first name.
		/// </summary>
		/// <value>
		/// The patient first name.
		/// </value>
		[DataMember]
		public string PatientFirstName { get; set; }
		

		/// <summary>
		/// Neither counselling member carries a comment; their meaning follows only from the names.
		/// </summary>
		[DataMember]		
		public CounsellingType CounsellingType { get; set; }

		[DataMember]		
		public String CounsellingPhoneNumber { get; set; }
		/// <summary>
		/// Gets or sets the deleted.
		/// </summary>
		/// <value>
		/// The deleted.
		/// </value>
		[DataMember]
		public DateTime? Deleted { get; set; }

		#endregion
	}
}
