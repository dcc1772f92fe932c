using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.Workflow;

namespace Pharmacy.DataContract.Message.Workflow
{
    /// <summary>
    /// Workflow empty response
    /// </summary>
    [DataContract]
    public class WorkflowEmptyResponse : Response<EmptyDataContract>
    {        
    }

    /// <summary>
    /// Workflow prescription response
    /// </summary>
    [DataContract]
    public class WorkflowPrescriptionResponse : Response<Prescription.PrescriptionServiceDataContract>
    {
    }

    /// <summary>
    /// Workflow CUD response
    /// </summary>
    [DataContract]
    public class WorkflowCudResponse : Response<Infrastructure.DataContract.DataContractBase>
    {
    }

    /// <summary>
    /// Workflow DTC response
    /// </summary>
    [DataContract]
    public class WorkflowDataContractResponse : Response<WorkflowDataContract>
    {
    }
}
