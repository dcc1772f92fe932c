/*
 * Carries the name of the workflow server for a started workflow.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Workflow
{
    [DataContract]
    public class WorkflowStartedDataContract
    {
		[DataMember]
		public string WorkflowServer { get; set; }
	}
}
