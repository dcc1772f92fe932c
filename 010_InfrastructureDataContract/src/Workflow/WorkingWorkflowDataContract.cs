/*
 * Wraps work in progress with its submitted, cancel and validation-error flags. The generic
 * subclass adds the contract being edited and converts implicitly to that contract.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Infrastructure.DataContract.Workflow
{
	[DataContract]
	public class WorkingWorkflowDataContract
	{
		[DataMember]
		public bool IsSubmitted { get; set; }

		[DataMember]
		public bool CancelButtonPressed { get; set; }

		[DataMember]
		public bool ValidationError { get; set; }
	}

	[DataContract]
	public class WorkingWorkflowDataContract<TDataContract> : WorkingWorkflowDataContract where TDataContract : DataContractBase
	{
		public WorkingWorkflowDataContract() : base() { }

		/// <summary>
		/// Chains to the parameterless constructor, so the flags start false before the contract is
		/// set.
		/// </summary>
		public WorkingWorkflowDataContract(TDataContract dataContract)
			: this()
		{
			this.DataContract = dataContract;
		}

		[DataMember]
		public TDataContract DataContract { get; set; }

		/// <summary>
		/// The DataContractBase constraint makes TDataContract a reference type, which lets a null
		/// wrapper convert to null instead of throwing.
		/// </summary>
		public static implicit operator TDataContract(WorkingWorkflowDataContract<TDataContract> workingWorkflowDataContract)
		{
			return workingWorkflowDataContract != null ? workingWorkflowDataContract.DataContract : null;
		}
	}
}
