using System.ServiceModel;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Error;
using Pharmacy.DataContract.CompliancePack;

namespace Infrastructure.Interface
{
    /// <summary>
    /// Notification Service
    /// </summary>
    [ServiceContract]
    [BindingAttribute(BindingAttribute.BindingType.CyvivexServiceBindingLongFields)]
    public interface INotificationService : IRequestResponseService
    {
        /// <summary>
        /// To Publish a change of a CompliancePack
        /// </summary>
        /// <param name="changedDataContract">Container for the Change of CompliancePack</param>
        /// <returns>returns EmptyDataContract</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> PublishCompliancePackChanged(Request<CompliancePackChangedDataContract> changedDataContract);

    }
}
