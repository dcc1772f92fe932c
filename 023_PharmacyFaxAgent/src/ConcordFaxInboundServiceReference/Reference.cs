namespace Pharmacy.FaxAgent.ConcordFaxInboundServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://iws.concordfax.com/InboundWS/")]
    public partial class DIMESettings : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool encryptedItemField;
        
        private ItemSecretKey[] itemSecretKeysField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool EncryptedItem {
            get {
                return this.encryptedItemField;
            }
            set {
                this.encryptedItemField = value;
                this.RaisePropertyChanged("EncryptedItem");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public ItemSecretKey[] ItemSecretKeys {
            get {
                return this.itemSecretKeysField;
            }
            set {
                this.itemSecretKeysField = value;
                this.RaisePropertyChanged("ItemSecretKeys");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://iws.concordfax.com/InboundWS/")]
    public partial class ItemSecretKey : object, System.ComponentModel.INotifyPropertyChanged {
        
        private byte[] initiVectorField;
        
        private byte[] initKeyField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=0)]
        public byte[] InitiVector {
            get {
                return this.initiVectorField;
            }
            set {
                this.initiVectorField = value;
                this.RaisePropertyChanged("InitiVector");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=1)]
        public byte[] InitKey {
            get {
                return this.initKeyField;
            }
            set {
                this.initKeyField = value;
                this.RaisePropertyChanged("InitKey");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://iws.concordfax.com/InboundWS/")]
    public partial class GetInboundItemsByIDExResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private InboundItemEx[] inboundItemsField;
        
        private int inboundItemCountField;
        
        private bool successField;
        
        private WSError[] messagesField;
        
        private int failureCountField;
        
        private string[] failedItemIDsField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public InboundItemEx[] InboundItems {
            get {
                return this.inboundItemsField;
            }
            set {
                this.inboundItemsField = value;
                this.RaisePropertyChanged("InboundItems");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int InboundItemCount {
            get {
                return this.inboundItemCountField;
            }
            set {
                this.inboundItemCountField = value;
                this.RaisePropertyChanged("InboundItemCount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
                this.RaisePropertyChanged("Success");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        public WSError[] Messages {
            get {
                return this.messagesField;
            }
            set {
                this.messagesField = value;
                this.RaisePropertyChanged("Messages");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int FailureCount {
            get {
                return this.failureCountField;
            }
            set {
                this.failureCountField = value;
                this.RaisePropertyChanged("FailureCount");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        public string[] FailedItemIDs {
            get {
                return this.failedItemIDsField;
            }
            set {
                this.failedItemIDsField = value;
                this.RaisePropertyChanged("FailedItemIDs");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://iws.concordfax.com/InboundWS/")]
    public partial class GetInboundItemsByIDExRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string[] inboundItemIDsField;
        
        private ItemRequestSettings reqSettingsField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public string[] InboundItemIDs {
            get {
                return this.inboundItemIDsField;
            }
            set {
                this.inboundItemIDsField = value;
                this.RaisePropertyChanged("InboundItemIDs");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ItemRequestSettings ReqSettings {
            get {
                return this.reqSettingsField;
            }
            set {
                this.reqSettingsField = value;
                this.RaisePropertyChanged("ReqSettings");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://iws.concordfax.com/InboundWS/")]
    public partial class ItemRequestSettings : object, System.ComponentModel.INotifyPropertyChanged {
        
        private DIMESettings dimeSettingsField;
        
        private ItemSecurityRequest itemSecurityModeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public DIMESettings DimeSettings {
            get {
                return this.dimeSettingsField;
            }
            set {
                this.dimeSettingsField = value;
                this.RaisePropertyChanged("DimeSettings");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ItemSecurityRequest ItemSecurityMode {
            get {
                return this.itemSecurityModeField;
            }
            set {
                this.itemSecurityModeField = value;
                this.RaisePropertyChanged("ItemSecurityMode");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://iws.concordfax.com/InboundWS/")]
    public partial class ItemSecurityRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool chunkedField;
        
        private bool digitallySignedField;
        
        private bool ecryptedField;
        
        private string encryptionTypeField;
        
        private bool useDIMEField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Chunked {
            get {
                return this.chunkedField;
            }
            set {
                this.chunkedField = value;
                this.RaisePropertyChanged("Chunked");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool DigitallySigned {
            get {
                return this.digitallySignedField;
            }
            set {
                this.digitallySignedField = value;
                this.RaisePropertyChanged("DigitallySigned");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool Ecrypted {
            get {
                return this.ecryptedField;
            }
            set {
                this.ecryptedField = value;
                this.RaisePropertyChanged("Ecrypted");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string EncryptionType {
            get {
                return this.encryptionTypeField;
            }
            set {
                this.encryptionTypeField = value;
                this.RaisePropertyChanged("EncryptionType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool UseDIME {
            get {
                return this.useDIMEField;
            }
            set {
                this.useDIMEField = value;
                this.RaisePropertyChanged("UseDIME");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://iws.concordfax.com/InboundWS/")]
    public partial class InboundItem : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string userIDField;
        
        private InboundItemDocument documentField;
        
        private DIMESettings dimeSettingsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string UserID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
                this.RaisePropertyChanged("UserID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public InboundItemDocument Document {
            get {
                return this.documentField;
            }
            set {
                this.documentField = value;
                this.RaisePropertyChanged("Document");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public DIMESettings DimeSettings {
            get {
                return this.dimeSettingsField;
            }
            set {
                this.dimeSettingsField = value;
                this.RaisePropertyChanged("DimeSettings");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://iws.concordfax.com/InboundWS/")]
    public partial class GetInboundItemsByIDResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private InboundItem[] inboundItemsField;
        
        private int inboundItemCountField;
        
        private bool successField;
        
        private WSError[] messagesField;
        
        private int failureCountField;
        
        private string[] failedItemIDsField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public InboundItem[] InboundItems {
            get {
                return this.inboundItemsField;
            }
            set {
                this.inboundItemsField = value;
                this.RaisePropertyChanged("InboundItems");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int InboundItemCount {
            get {
                return this.inboundItemCountField;
            }
            set {
                this.inboundItemCountField = value;
                this.RaisePropertyChanged("InboundItemCount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
                this.RaisePropertyChanged("Success");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        public WSError[] Messages {
            get {
                return this.messagesField;
            }
            set {
                this.messagesField = value;
                this.RaisePropertyChanged("Messages");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int FailureCount {
            get {
                return this.failureCountField;
            }
            set {
                this.failureCountField = value;
                this.RaisePropertyChanged("FailureCount");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        public string[] FailedItemIDs {
            get {
                return this.failedItemIDsField;
            }
            set {
                this.failedItemIDsField = value;
                this.RaisePropertyChanged("FailedItemIDs");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://iws.concordfax.com/InboundWS/")]
    public partial class GetInboundItemsByIDRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string[] inboundItemIDsField;
        
        private ItemRequestSettings reqSettingsField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public string[] InboundItemIDs {
            get {
                return this.inboundItemIDsField;
            }
            set {
                this.inboundItemIDsField = value;
                this.RaisePropertyChanged("InboundItemIDs");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ItemRequestSettings ReqSettings {
            get {
                return this.reqSettingsField;
            }
            set {
                this.reqSettingsField = value;
                this.RaisePropertyChanged("ReqSettings");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetInboundItemsByID", WrapperNamespace="https://iws.concordfax.com/InboundWS/", IsWrapped=true)]
    public partial class GetInboundItemsByIDRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://iws.concordfax.com/InboundWS/", Order=0)]
        public Authentication authentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://iws.concordfax.com/InboundWS/", Order=1)]
        public GetInboundItemsByIDRequest request;
        
        public GetInboundItemsByIDRequest1() {
        }
        
        public GetInboundItemsByIDRequest1(Authentication authentication, GetInboundItemsByIDRequest request) {
            this.authentication = authentication;
            this.request = request;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetInboundItemsByIDResponse", WrapperNamespace="InboundWS", IsWrapped=true)]
    public partial class GetInboundItemsByIDResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InboundWS", Order=0)]
        public GetInboundItemsByIDResponse GetInboundItemsByIDResult;
        
        public GetInboundItemsByIDResponse1() {
        }
        
        public GetInboundItemsByIDResponse1(GetInboundItemsByIDResponse GetInboundItemsByIDResult) {
            this.GetInboundItemsByIDResult = GetInboundItemsByIDResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetInboundItemsByIDEx", WrapperNamespace="https://iws.concordfax.com/InboundWS/", IsWrapped=true)]
    public partial class GetInboundItemsByIDExRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://iws.concordfax.com/InboundWS/", Order=0)]
        public Authentication authentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://iws.concordfax.com/InboundWS/", Order=1)]
        public GetInboundItemsByIDExRequest request;
        
        public GetInboundItemsByIDExRequest1() {
        }
        
        public GetInboundItemsByIDExRequest1(Authentication authentication, GetInboundItemsByIDExRequest request) {
            this.authentication = authentication;
            this.request = request;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetInboundItemsByIDExResponse", WrapperNamespace="InboundWS", IsWrapped=true)]
    public partial class GetInboundItemsByIDExResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InboundWS", Order=0)]
        public GetInboundItemsByIDExResponse GetInboundItemsByIDExResult;
        
        public GetInboundItemsByIDExResponse1() {
        }
        
        public GetInboundItemsByIDExResponse1(GetInboundItemsByIDExResponse GetInboundItemsByIDExResult) {
            this.GetInboundItemsByIDExResult = GetInboundItemsByIDExResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetInboundItemList", WrapperNamespace="https://iws.concordfax.com/InboundWS/", IsWrapped=true)]
    public partial class GetInboundItemListRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://iws.concordfax.com/InboundWS/", Order=0)]
        public Authentication authentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://iws.concordfax.com/InboundWS/", Order=1)]
        public GetInboundItemListRequest request;
        
        public GetInboundItemListRequest1() {
        }
        
        public GetInboundItemListRequest1(Authentication authentication, GetInboundItemListRequest request) {
            this.authentication = authentication;
            this.request = request;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetInboundItemListResponse", WrapperNamespace="InboundWS", IsWrapped=true)]
    public partial class GetInboundItemListResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InboundWS", Order=0)]
        public GetInboundItemListResponse GetInboundItemListResult;
        
        public GetInboundItemListResponse1() {
        }
        
        public GetInboundItemListResponse1(GetInboundItemListResponse GetInboundItemListResult) {
            this.GetInboundItemListResult = GetInboundItemListResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveInboundItemsByID", WrapperNamespace="https://iws.concordfax.com/InboundWS/", IsWrapped=true)]
    public partial class RemoveInboundItemsByIDRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://iws.concordfax.com/InboundWS/", Order=0)]
        public Authentication authentication;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://iws.concordfax.com/InboundWS/", Order=1)]
        public RemoveInboundItemsByIDRequest request;
        
        public RemoveInboundItemsByIDRequest1() {
        }
        
        public RemoveInboundItemsByIDRequest1(Authentication authentication, RemoveInboundItemsByIDRequest request) {
            this.authentication = authentication;
            this.request = request;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveInboundItemsByIDResponse", WrapperNamespace="InboundWS", IsWrapped=true)]
    public partial class RemoveInboundItemsByIDResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="InboundWS", Order=0)]
        public RemoveInboundItemsByIDResponse RemoveInboundItemsByIDResult;
        
        public RemoveInboundItemsByIDResponse1() {
        }
        
        public RemoveInboundItemsByIDResponse1(RemoveInboundItemsByIDResponse RemoveInboundItemsByIDResult) {
            this.RemoveInboundItemsByIDResult = RemoveInboundItemsByIDResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class InboundWSSoapClient : System.ServiceModel.ClientBase<InboundWSSoap>, InboundWSSoap {
        
        public InboundWSSoapClient() {
        }
        
        public InboundWSSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public InboundWSSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public InboundWSSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public InboundWSSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDResponse1 Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.InboundWSSoap.GetInboundItemsByID(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDRequest1 request) {
            return base.Channel.GetInboundItemsByID(request);
        }
        
        public Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDResponse GetInboundItemsByID(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.Authentication authentication, Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDRequest request) {
            Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDRequest1 inValue = new Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDRequest1();
            inValue.authentication = authentication;
            inValue.request = request;
            Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDResponse1 retVal = ((Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.InboundWSSoap)(this)).GetInboundItemsByID(inValue);
            return retVal.GetInboundItemsByIDResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDResponse1> Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.InboundWSSoap.GetInboundItemsByIDAsync(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDRequest1 request) {
            return base.Channel.GetInboundItemsByIDAsync(request);
        }
        
        public System.Threading.Tasks.Task<Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDResponse1> GetInboundItemsByIDAsync(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.Authentication authentication, Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDRequest request) {
            Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDRequest1 inValue = new Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDRequest1();
            inValue.authentication = authentication;
            inValue.request = request;
            return ((Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.InboundWSSoap)(this)).GetInboundItemsByIDAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDExResponse1 Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.InboundWSSoap.GetInboundItemsByIDEx(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDExRequest1 request) {
            return base.Channel.GetInboundItemsByIDEx(request);
        }
        
        public Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDExResponse GetInboundItemsByIDEx(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.Authentication authentication, Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDExRequest request) {
            Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDExRequest1 inValue = new Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDExRequest1();
            inValue.authentication = authentication;
            inValue.request = request;
            Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDExResponse1 retVal = ((Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.InboundWSSoap)(this)).GetInboundItemsByIDEx(inValue);
            return retVal.GetInboundItemsByIDExResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDExResponse1> Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.InboundWSSoap.GetInboundItemsByIDExAsync(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDExRequest1 request) {
            return base.Channel.GetInboundItemsByIDExAsync(request);
        }
        
        public System.Threading.Tasks.Task<Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDExResponse1> GetInboundItemsByIDExAsync(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.Authentication authentication, Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDExRequest request) {
            Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDExRequest1 inValue = new Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDExRequest1();
            inValue.authentication = authentication;
            inValue.request = request;
            return ((Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.InboundWSSoap)(this)).GetInboundItemsByIDExAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemListResponse1 Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.InboundWSSoap.GetInboundItemList(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemListRequest1 request) {
            return base.Channel.GetInboundItemList(request);
        }
        
        public Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemListResponse GetInboundItemList(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.Authentication authentication, Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemListRequest request) {
            Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemListRequest1 inValue = new Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemListRequest1();
            inValue.authentication = authentication;
            inValue.request = request;
            Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemListResponse1 retVal = ((Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.InboundWSSoap)(this)).GetInboundItemList(inValue);
            return retVal.GetInboundItemListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemListResponse1> Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.InboundWSSoap.GetInboundItemListAsync(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemListRequest1 request) {
            return base.Channel.GetInboundItemListAsync(request);
        }
        
        public System.Threading.Tasks.Task<Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemListResponse1> GetInboundItemListAsync(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.Authentication authentication, Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemListRequest request) {
            Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemListRequest1 inValue = new Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemListRequest1();
            inValue.authentication = authentication;
            inValue.request = request;
            return ((Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.InboundWSSoap)(this)).GetInboundItemListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.RemoveInboundItemsByIDResponse1 Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.InboundWSSoap.RemoveInboundItemsByID(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.RemoveInboundItemsByIDRequest1 request) {
            return base.Channel.RemoveInboundItemsByID(request);
        }
        
        public Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.RemoveInboundItemsByIDResponse RemoveInboundItemsByID(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.Authentication authentication, Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.RemoveInboundItemsByIDRequest request) {
            Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.RemoveInboundItemsByIDRequest1 inValue = new Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.RemoveInboundItemsByIDRequest1();
            inValue.authentication = authentication;
            inValue.request = request;
            Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.RemoveInboundItemsByIDResponse1 retVal = ((Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.InboundWSSoap)(this)).RemoveInboundItemsByID(inValue);
            return retVal.RemoveInboundItemsByIDResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.RemoveInboundItemsByIDResponse1> Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.InboundWSSoap.RemoveInboundItemsByIDAsync(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.RemoveInboundItemsByIDRequest1 request) {
            return base.Channel.RemoveInboundItemsByIDAsync(request);
        }
        
        public System.Threading.Tasks.Task<Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.RemoveInboundItemsByIDResponse1> RemoveInboundItemsByIDAsync(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.Authentication authentication, Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.RemoveInboundItemsByIDRequest request) {
            Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.RemoveInboundItemsByIDRequest1 inValue = new Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.RemoveInboundItemsByIDRequest1();
            inValue.authentication = authentication;
            inValue.request = request;
            return ((Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.InboundWSSoap)(this)).RemoveInboundItemsByIDAsync(inValue);
        }
    }
}
