namespace Pharmacy.Presentation.Launcher.VersionControlService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="VersionControlService.IVersionControlService")]
    public interface IVersionControlService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IVersionControlService/Ping", ReplyAction="http://tempuri.org/IVersionControlService/PingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.Error.ValidationJalsavanError), Action="http://tempuri.org/IVersionControlService/PingValidationJalsavanErrorFault", Name="ValidationJalsavanError", Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract.Error")]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.Common.EmptyDataContract> Ping(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IVersionControlService/Ping", ReplyAction="http://tempuri.org/IVersionControlService/PingResponse")]
        System.Threading.Tasks.Task<Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.Common.EmptyDataContract>> PingAsync(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IVersionControlService/PingFacade", ReplyAction="http://tempuri.org/IVersionControlService/PingFacadeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.Error.ValidationJalsavanError), Action="http://tempuri.org/IVersionControlService/PingFacadeValidationJalsavanErrorFault", Name="ValidationJalsavanError", Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract.Error")]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.Common.EmptyDataContract> PingFacade(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IVersionControlService/PingFacade", ReplyAction="http://tempuri.org/IVersionControlService/PingFacadeResponse")]
        System.Threading.Tasks.Task<Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.Common.EmptyDataContract>> PingFacadeAsync(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IVersionControlService/GetServerSupportedVersion", ReplyAction="http://tempuri.org/IVersionControlService/GetServerSupportedVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.Error.ValidationJalsavanError), Action="http://tempuri.org/IVersionControlService/GetServerSupportedVersionValidationJalsavanErro" +
            "rFault", Name="ValidationJalsavanError", Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract.Error")]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.VersionControl.CurrentServerVersion> GetServerSupportedVersion(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IVersionControlService/GetServerSupportedVersion", ReplyAction="http://tempuri.org/IVersionControlService/GetServerSupportedVersionResponse")]
        System.Threading.Tasks.Task<Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.VersionControl.CurrentServerVersion>> GetServerSupportedVersionAsync(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IVersionControlService/ReadServerInfo", ReplyAction="http://tempuri.org/IVersionControlService/ReadServerInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.Error.ValidationJalsavanError), Action="http://tempuri.org/IVersionControlService/ReadServerInfoValidationJalsavanErrorFault", Name="ValidationJalsavanError", Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract.Error")]
        Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.VersionControl.ServerInfoDataContract> ReadServerInfo(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.VersionControl.ReadServerInfoDataContract> request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IVersionControlService/ReadServerInfo", ReplyAction="http://tempuri.org/IVersionControlService/ReadServerInfoResponse")]
        System.Threading.Tasks.Task<Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.VersionControl.ServerInfoDataContract>> ReadServerInfoAsync(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.VersionControl.ReadServerInfoDataContract> request);
    }
}
