namespace Pharmacy.Presentation.Launcher.VersionControlService {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ValidationResult", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Practices.EnterpriseLibrary" +
        ".Validation")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ValidationResult : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string keyField;
        
        private string messageField;
        
        private ValidationResult[] nestedValidationResultsField;
        
        private string tagField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string key {
            get {
                return this.keyField;
            }
            set {
                if ((object.ReferenceEquals(this.keyField, value) != true)) {
                    this.keyField = value;
                    this.RaisePropertyChanged("key");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string message {
            get {
                return this.messageField;
            }
            set {
                if ((object.ReferenceEquals(this.messageField, value) != true)) {
                    this.messageField = value;
                    this.RaisePropertyChanged("message");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ValidationResult[] nestedValidationResults {
            get {
                return this.nestedValidationResultsField;
            }
            set {
                if ((object.ReferenceEquals(this.nestedValidationResultsField, value) != true)) {
                    this.nestedValidationResultsField = value;
                    this.RaisePropertyChanged("nestedValidationResults");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string tag {
            get {
                return this.tagField;
            }
            set {
                if ((object.ReferenceEquals(this.tagField, value) != true)) {
                    this.tagField = value;
                    this.RaisePropertyChanged("tag");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ValidationResults", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Practices.EnterpriseLibrary" +
        ".Validation")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ValidationResults : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private ValidationResult[] validationResultsField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ValidationResult[] validationResults {
            get {
                return this.validationResultsField;
            }
            set {
                if ((object.ReferenceEquals(this.validationResultsField, value) != true)) {
                    this.validationResultsField = value;
                    this.RaisePropertyChanged("validationResults");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class VersionControlServiceClient : System.ServiceModel.ClientBase<IVersionControlService>, IVersionControlService {
        
        public VersionControlServiceClient() {
        }
        
        public VersionControlServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public VersionControlServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public VersionControlServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public VersionControlServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.Common.EmptyDataContract> Ping(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request) {
            return base.Channel.Ping(request);
        }
        
        public System.Threading.Tasks.Task<Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.Common.EmptyDataContract>> PingAsync(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request) {
            return base.Channel.PingAsync(request);
        }
        
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.Common.EmptyDataContract> PingFacade(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request) {
            return base.Channel.PingFacade(request);
        }
        
        public System.Threading.Tasks.Task<Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.Common.EmptyDataContract>> PingFacadeAsync(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request) {
            return base.Channel.PingFacadeAsync(request);
        }
        
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.VersionControl.CurrentServerVersion> GetServerSupportedVersion(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request) {
            return base.Channel.GetServerSupportedVersion(request);
        }
        
        public System.Threading.Tasks.Task<Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.VersionControl.CurrentServerVersion>> GetServerSupportedVersionAsync(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract> request) {
            return base.Channel.GetServerSupportedVersionAsync(request);
        }
        
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.VersionControl.ServerInfoDataContract> ReadServerInfo(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.VersionControl.ReadServerInfoDataContract> request) {
            return base.Channel.ReadServerInfo(request);
        }
        
        public System.Threading.Tasks.Task<Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.VersionControl.ServerInfoDataContract>> ReadServerInfoAsync(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.VersionControl.ReadServerInfoDataContract> request) {
            return base.Channel.ReadServerInfoAsync(request);
        }
    }
}
