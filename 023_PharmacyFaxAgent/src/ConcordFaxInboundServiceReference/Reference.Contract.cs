// The part of the inbound fax service reference that Reference.cs uses and does not hold: the
// service contract and the data types of its messages, written in the shape of the generated code
// beside them, with only the members that Reference.cs and ConcordFax use.
namespace Pharmacy.FaxAgent.ConcordFaxInboundServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://iws.concordfax.com/InboundWS/")]
    public partial class Authentication : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string userIDField;
        
        private string passwordField;
        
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
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
                this.RaisePropertyChanged("Password");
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
    public partial class WSError : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int errorCodeField;
        
        private string errorStringField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ErrorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
                this.RaisePropertyChanged("ErrorCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ErrorString {
            get {
                return this.errorStringField;
            }
            set {
                this.errorStringField = value;
                this.RaisePropertyChanged("ErrorString");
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
    public partial class InboundItemDocument : object, System.ComponentModel.INotifyPropertyChanged {
        
        private byte[] fileDataField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=0)]
        public byte[] FileData {
            get {
                return this.fileDataField;
            }
            set {
                this.fileDataField = value;
                this.RaisePropertyChanged("FileData");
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
    public partial class InboundItemEx : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string itemIDField;
        
        private string callerIDField;
        
        private System.DateTime receivedDateField;
        
        private InboundItemDocument documentField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ItemID {
            get {
                return this.itemIDField;
            }
            set {
                this.itemIDField = value;
                this.RaisePropertyChanged("ItemID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string CallerID {
            get {
                return this.callerIDField;
            }
            set {
                this.callerIDField = value;
                this.RaisePropertyChanged("CallerID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime ReceivedDate {
            get {
                return this.receivedDateField;
            }
            set {
                this.receivedDateField = value;
                this.RaisePropertyChanged("ReceivedDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public InboundItemDocument Document {
            get {
                return this.documentField;
            }
            set {
                this.documentField = value;
                this.RaisePropertyChanged("Document");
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
    public partial class GetInboundItemListRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    public partial class GetInboundItemListResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string[] inboundItemIDsField;
        
        private bool successField;
        
        private WSError[] messagesField;
        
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
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
                this.RaisePropertyChanged("Success");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        public WSError[] Messages {
            get {
                return this.messagesField;
            }
            set {
                this.messagesField = value;
                this.RaisePropertyChanged("Messages");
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
    public partial class RemoveInboundItemsByIDRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string[] inboundItemIDsField;
        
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
    public partial class RemoveInboundItemsByIDResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool successField;
        
        private WSError[] messagesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
                this.RaisePropertyChanged("Success");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public WSError[] Messages {
            get {
                return this.messagesField;
            }
            set {
                this.messagesField = value;
                this.RaisePropertyChanged("Messages");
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
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://iws.concordfax.com/InboundWS/", ConfigurationName="ConcordFaxInboundServiceReference.InboundWSSoap")]
    public interface InboundWSSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="https://iws.concordfax.com/InboundWS/GetInboundItemsByID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDResponse1 GetInboundItemsByID(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://iws.concordfax.com/InboundWS/GetInboundItemsByID", ReplyAction="*")]
        System.Threading.Tasks.Task<Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDResponse1> GetInboundItemsByIDAsync(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://iws.concordfax.com/InboundWS/GetInboundItemsByIDEx", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDExResponse1 GetInboundItemsByIDEx(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDExRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://iws.concordfax.com/InboundWS/GetInboundItemsByIDEx", ReplyAction="*")]
        System.Threading.Tasks.Task<Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDExResponse1> GetInboundItemsByIDExAsync(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemsByIDExRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://iws.concordfax.com/InboundWS/GetInboundItemList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemListResponse1 GetInboundItemList(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemListRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://iws.concordfax.com/InboundWS/GetInboundItemList", ReplyAction="*")]
        System.Threading.Tasks.Task<Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemListResponse1> GetInboundItemListAsync(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.GetInboundItemListRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://iws.concordfax.com/InboundWS/RemoveInboundItemsByID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.RemoveInboundItemsByIDResponse1 RemoveInboundItemsByID(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.RemoveInboundItemsByIDRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://iws.concordfax.com/InboundWS/RemoveInboundItemsByID", ReplyAction="*")]
        System.Threading.Tasks.Task<Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.RemoveInboundItemsByIDResponse1> RemoveInboundItemsByIDAsync(Pharmacy.FaxAgent.ConcordFaxInboundServiceReference.RemoveInboundItemsByIDRequest1 request);
    }
}
