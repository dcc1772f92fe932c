/*
 * Declares a single WCF operation that resets a third-party credential from a tenant configuration
 * and returns a configuration response.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.Message;
using System.ServiceModel;

namespace Infrastructure.Interface
{
  [ServiceContract(Namespace = "http://www.pharmacontracts.example/DataContracts/2005/10/")]
  [BindingAttribute(BindingAttribute.BindingType.CyvivexServiceBinding)]
  public interface IThirdPartyCredentialService : IRequestResponseService
  {
    /// <summary>
    /// The request and response use distinct tenant configuration types.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<TenantThirdPartyConfigurationResponseDataContract> ResetPasswordThirdPartyCredential(Request<TenantThirdPartyConfigurationDataContract> request);
  }
}
