/*
 * Workflow request whose payload is a DisCredential, passed through the generic workflow base
 * request.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisCredentialRequest : WorkflowBaseRequest<DisCredential>
    {
    }
}
