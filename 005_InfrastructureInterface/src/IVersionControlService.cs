/*
 * Declares a WCF contract for connectivity pings, server version and information queries, and
 * registering or unregistering a client workstation. BindingAttribute selects
 * CyvivexServiceBinding in BasicHttpBinding mode.
 */
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.VersionControl;
using System.ServiceModel;

namespace Infrastructure.Interface
{
  [ServiceContract(Namespace = "http://www.pharmacontracts.example/DataContracts/2005/10/")]
  [BindingAttribute(BindingAttribute.BindingType.CyvivexServiceBinding, BindingAttribute.BindingMode.BasicHttpBinding)]
  public interface IVersionControlService : IRequestResponseService
  {
    /// <summary>
    /// Ping and PingFacade both take and return EmptyDataContract, so the reply carries no payload
    /// beyond the envelope.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<EmptyDataContract> Ping(Request<EmptyDataContract> request);

    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<EmptyDataContract> PingFacade(Request<EmptyDataContract> request);

    /// <summary>
    /// CurrentServerVersion is the only result type here without the DataContract suffix.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<CurrentServerVersion> GetServerSupportedVersion(Request<EmptyDataContract> request);

    /// <summary>
    /// Unlike the other queries, ReadServerInfo takes a parameter contract instead of an empty
    /// request.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<ServerInfoDataContract> ReadServerInfo(Request<ReadServerInfoDataContract> request);

    /// <summary>
    /// This is the WCF counterpart of ICyvivexClientStatsServiceProxy; the workstation details arrive
    /// in a data contract rather than as separate arguments.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<EmptyDataContract> RegisterCyvivexInstance(Request<ClientWorkstationInfoDataContract> request);

    /// <summary>
    /// Uses the same ClientWorkstationInfoDataContract as RegisterCyvivexInstance, matching how the
    /// proxy interface pairs its register and unregister calls.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(ValidationJalsavanError))]
    Response<EmptyDataContract> UnRegisterCyvivexInstance(Request<ClientWorkstationInfoDataContract> request);
  }
}
