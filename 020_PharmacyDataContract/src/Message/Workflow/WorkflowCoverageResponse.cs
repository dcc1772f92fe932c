/*
 * Serializable response whose payload type is a sequence of patient card contracts; it adds no
 * members of its own.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Message.Workflow
{
    [DataContract]
    public class WorkflowCoverageResponse : Response<IEnumerable<PatientCardDataContract>>
    {
    }
}
