using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Infrastructure.DataContract.TorsaTro.Proxy.Support
{
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SupportSvcClient : ClientBase<ISupportSvc>, ISupportSvc, ITorsaTroSupportChannel, ITorsaTroChannel
    {
        public SupportSvcClient()
        {
        }

        public SupportSvcClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }

        public SupportSvcClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public SupportSvcClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public SupportSvcClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        public System.Boolean IsActive()
        {
            return base.Channel.IsActive();
        }
        
        public System.String GetVersion()
        {
            return base.Channel.GetVersion();
        }
        
        public System.Int32 GetDatabaseVersion()
        {
            return base.Channel.GetDatabaseVersion();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetStatusMonitoringResponse ISupportSvc.GetStatusMonitoring(GetStatusMonitoringRequest request)
        {
            return base.Channel.GetStatusMonitoring(request);
        }

        public System.DateTime GetStatusMonitoring(out StatusMonitorings StatusComputerList)
        {
            GetStatusMonitoringRequest inValue = new GetStatusMonitoringRequest();
            GetStatusMonitoringResponse retVal = ((ISupportSvc)(this)).GetStatusMonitoring(inValue);
            StatusComputerList = retVal.StatusComputerList;
            return retVal.ActualTime;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateHelpRequestResponse ISupportSvc.CreateHelpRequest(CreateHelpRequestRequest request)
        {
            return base.Channel.CreateHelpRequest(request);
        }

        public void CreateHelpRequest(HelpRequest HelpRequest)
        {
            CreateHelpRequestRequest inValue = new CreateHelpRequestRequest();
            inValue.HelpRequest = HelpRequest;
            ((ISupportSvc)(this)).CreateHelpRequest(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IsSecureMessagingServerActiveResponse ISupportSvc.IsSecureMessagingServerActive(IsSecureMessagingServerActiveRequest request)
        {
            return base.Channel.IsSecureMessagingServerActive(request);
        }

        public void IsSecureMessagingServerActive(System.String UserName, System.String Password)
        {
            IsSecureMessagingServerActiveRequest inValue = new IsSecureMessagingServerActiveRequest();
            inValue.UserName = UserName;
            inValue.Password = Password;
            ((ISupportSvc)(this)).IsSecureMessagingServerActive(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IsSigningCertificateServerActiveResponse ISupportSvc.IsSigningCertificateServerActive(IsSigningCertificateServerActiveRequest request)
        {
            return base.Channel.IsSigningCertificateServerActive(request);
        }

        public void IsSigningCertificateServerActive(System.String CertificateId)
        {
            IsSigningCertificateServerActiveRequest inValue = new IsSigningCertificateServerActiveRequest();
            inValue.CertificateId = CertificateId;
            ((ISupportSvc)(this)).IsSigningCertificateServerActive(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IsCDMServerActiveResponse ISupportSvc.IsCDMServerActive(IsCDMServerActiveRequest request)
        {
            return base.Channel.IsCDMServerActive(request);
        }

        public void IsCDMServerActive(System.Guid CDMHpUniqueId)
        {
            IsCDMServerActiveRequest inValue = new IsCDMServerActiveRequest();
            inValue.CDMHpUniqueId = CDMHpUniqueId;
            ((ISupportSvc)(this)).IsCDMServerActive(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IsDirectProjectCertificateServiceActiveResponse ISupportSvc.IsDirectProjectCertificateServiceActive(IsDirectProjectCertificateServiceActiveRequest request)
        {
            return base.Channel.IsDirectProjectCertificateServiceActive(request);
        }

        public void IsDirectProjectCertificateServiceActive(System.String UserName)
        {
            IsDirectProjectCertificateServiceActiveRequest inValue = new IsDirectProjectCertificateServiceActiveRequest();
            inValue.UserName = UserName;
            ((ISupportSvc)(this)).IsDirectProjectCertificateServiceActive(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IsDirectProjectDomainServiceActiveResponse ISupportSvc.IsDirectProjectDomainServiceActive(IsDirectProjectDomainServiceActiveRequest request)
        {
            return base.Channel.IsDirectProjectDomainServiceActive(request);
        }

        public void IsDirectProjectDomainServiceActive(System.String UserName)
        {
            IsDirectProjectDomainServiceActiveRequest inValue = new IsDirectProjectDomainServiceActiveRequest();
            inValue.UserName = UserName;
            ((ISupportSvc)(this)).IsDirectProjectDomainServiceActive(inValue);
        }

        public Infrastructure.DataContract.Enum.TorsaTroModule Module
        {
            get { return Infrastructure.DataContract.Enum.TorsaTroModule.Support; }
        }
    }
}
