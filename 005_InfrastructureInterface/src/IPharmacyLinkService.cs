/*
 * Declares one-way WCF notifications: the caller sends a Request<T> envelope and continues without
 * waiting for a reply.
 */
using System.ServiceModel;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Message;
namespace Infrastructure.Interface
{
    [ServiceContract]
    [Binding(BindingAttribute.BindingType.CyvivexServiceBindingExtremeFields)]
    public interface IPharmacyLinkService : IRequestResponseService
    {
        [OperationContract(IsOneWay = true)]
        void CdmConfigurationChanged(Request<ConfigurationChanged> configurationChanged);

        /// <summary>
        /// The request carries only a short tenant id, and because the call is one-way, errors in
        /// processing it never reach the sender.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void InvalidateStore(Request<short> tenantId);

        [OperationContract(IsOneWay = true)]
        void TasksAvailable(Request<EmptyDataContract> emptyDataContract);
    }
}
