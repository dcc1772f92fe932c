/*
 * Request and result shapes for compliance-pack dispenser outputs. Read requests filter outputs by
 * patient name and birth date and page through them, with separate paging for groups; results
 * return counts per group and the outputs themselves. Update shapes change an output's status, a
 * detail's status, or both, either for one output number or for a list of them, and can reject
 * details with a reason and comment.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.DataContract.CompliancePack.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Transaction.Enum;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
	#region Read

	[DataContract]
	public class PatientOutputValidationDataContract
	{
		[DataMember]
		public Guid PatientUniqueId { get; set; }
		[DataMember]
		public DateTime? StartDate { get; set; }
		[DataMember]
		public string GroupName { get; set; }
	}

	[DataContract]
	public class ReadDispenserOutputsDataContract
	{
		[DataMember]
		public PagingDataContract Paging { get; set; }

		[DataMember]
		public PagingDataContract GroupPaging { get; set; }

		[DataMember]
		public bool IsProcessingTransactions { get; set; }

		/// <summary>
		/// Held as a plain int, not an enum type.
		/// </summary>
		[DataMember]
		public int AutomaticDispensersTransactionsGroupingType { get; set; }

		[DataMember]
		public string PatientLastName { get; set; }

		[DataMember]
		public string PatientFirstName { get; set; }

		[DataMember]
		public DateTime? BirthDate { get; set; }
	}

	[DataContract]
	public class ReadDispenserOutputsResultDataContract
	{
		/// <summary>
		/// Each entry pairs a long with an int, next to the overall GroupCount.
		/// </summary>
		[DataMember]
		public List<Tuple<long, int>> GroupCountDetails { get; set; }

		[DataMember]
		public long GroupCount { get; set; }

		[DataMember]
		public OutputDataContract[] Outputs { get; set; }
	}
	#endregion

	#region Update
	/// <summary>
	/// Sets only the output's status and status date; its detail lines are left alone.
	/// </summary>
	[DataContract]
	public class UpdateStatusOutputDataContract : DataContractBase
	{
		[DataMember]
		public long OutputNumber { get; set; }

		[DataMember]
		public OutputStatus Status { get; set; }

		[DataMember]
		public DateTime? StatusDate { get; set; }
	}
	/// <summary>
	/// Same as the previous shape, plus one status applied to the output's detail lines.
	/// </summary>
	[DataContract]
	public class UpdateStatusOutputAndDetailStatusDataContract : DataContractBase
	{
		[DataMember]
		public long OutputNumber { get; set; }

		[DataMember]
		public OutputStatus Status { get; set; }

		[DataMember]
		public DateTime? StatusDate { get; set; }

		[DataMember]
		public OutputDetailStatus DetailStatus { get; set; }
	}
	/// <summary>
	/// Applies one output status and one detail status to several outputs at once; there is no
	/// status date here.
	/// </summary>
	[DataContract]
	public class UpdateStatusOutputListAndDetailsDataContract : DataContractBase
	{
		[DataMember]
		public OutputNumber[] OutputNumbers { get; set; }

		[DataMember]
		public OutputStatus Status { get; set; }

		[DataMember]
		public OutputDetailStatus DetailStatus { get; set; }
	}

	[DataContract]
	public class UpdateStatusOutputDetailDataContract : DataContractBase
	{
		[DataMember]
		public Guid OutputDetailUniqueId { get; set; }

		[DataMember]
		public OutputDetailStatus Status { get; set; }
	}

	/// <summary>
	/// Rejects selected detail lines of one output, each identified by its Rx number.
	/// </summary>
	[DataContract]
	public class RejectOutputDetailsDataContract : DataContractBase
	{
		[DataMember]
		public long OutputNumber { get; set; }

		[DataMember]
		public RejectedOutputDetailDataContract[] RejectedOutputDetails { get; set; }
	}

	public class RejectedOutputDetailDataContract : DataContractBase
	{
		[DataMember]
		public RxNumber RxNumber { get; set; }

		[DataMember]
		public OutputSignatureReasonType Reason { get; set; }

		[DataMember]
		public string Comment { get; set; }

	}
	#endregion

	#region Output Work Order
	[DataContract]
	public class OutputWorkOrderDataContract : DataContractBase, ICloneable
	{
		[DataMember]
		public string Number { get; set; }

		/// <summary>
		/// Only Number is copied; anything inherited from DataContractBase keeps its default value
		/// in the clone.
		/// </summary>
		public object Clone()
		{
			return new OutputWorkOrderDataContract()
			{
				Number = this.Number
			};
		}
	}
	#endregion

	#region  GetCompliancePackOutputSummaries
	/// <summary>
	/// CurrentDate is sent by the caller rather than taken from the server clock.
	/// </summary>
	[DataContract]
	public class ReadCompliancePackOutputSummariesDataContract
	{
		[DataMember]
		public Guid PatientUniqueId { get; set; }

		[DataMember]
		public DateTime CurrentDate { get; set; }
	}
	#endregion
}
