/*
 * Declares a WCF contract for task-style calls to external systems: SMS subscription, payment card
 * management and two Pharmacy Link lookups. Each takes a typed Request and returns a Response
 * envelope.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.Message;
using System.ServiceModel;

namespace Infrastructure.Interface
{
  /// <summary>
  /// The interface name serves as the service name here. BindingAttribute selects
  /// CyvivexServiceBinding with no explicit binding mode.
  /// </summary>
  [ServiceContract(Namespace = "http://www.pharmacontracts.example/DataContracts/2005/10/")]
  [BindingAttribute(BindingAttribute.BindingType.CyvivexServiceBinding)]
  public interface ITaskService : IRequestResponseService
  {
    /// <summary>
    /// This is the only operation in this contract whose response payload is a DataContractBase
    /// rather than EmptyDataContract.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<DataContractBase> SubscribeSMS(Request<SmsRequestDataContract> request);

    /// <summary>
    /// With an empty payload, validation failures reach callers only through the
    /// ValidationJalsavanError fault.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<EmptyDataContract> ManagePaymentCard(Request<ManagePaymentCardRequestDataContract> request);

    /// <summary>
    /// Fetch Pharmacy Link Patient Account from the External Source( Pharmacy Link)
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<EmptyDataContract> PharmacyLinkGetUserAccount(Request<GetUserAccountRequestDataContract> request);

    /// <summary>
    /// Fetch Pharmacy Link Patient Notification Recipients from the External Source( Pharmacy Link)
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<EmptyDataContract> GetPharmacyLinkPatientNotificationRecipients(Request<GetPharmacyLinkPatientNotificationRecipientsRequestDataContract> request);
  }
}
