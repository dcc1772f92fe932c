namespace Pharmacy.Presentation.Launcher.TrainingLessonsService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract.Error")]
    public class ValidationJalsavanError : object, System.ComponentModel.INotifyPropertyChanged {
        
        private LocalizedValidationResult[] localizedValidationMessagesField;

        private ValidationResults validationsErrorsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract")]
        public LocalizedValidationResult[] LocalizedValidationMessages {
            get {
                return this.localizedValidationMessagesField;
            }
            set {
                this.localizedValidationMessagesField = value;
                this.RaisePropertyChanged("LocalizedValidationMessages");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public ValidationResults ValidationsErrors {
            get {
                return this.validationsErrorsField;
            }
            set {
                this.validationsErrorsField = value;
                this.RaisePropertyChanged("ValidationsErrors");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract")]
    public class LocalizedValidationResult : object, System.ComponentModel.INotifyPropertyChanged {

        private string localizedValidationMessageField;

        private ValidationResult validationResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string LocalizedValidationMessage {
            get {
                return this.localizedValidationMessageField;
            }
            set {
                this.localizedValidationMessageField = value;
                this.RaisePropertyChanged("LocalizedValidationMessage");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public ValidationResult ValidationResult {
            get {
                return this.validationResultField;
            }
            set {
                this.validationResultField = value;
                this.RaisePropertyChanged("ValidationResult");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Practices.EnterpriseLibrary.Validation" +
        "")]
    public class ValidationResult : object, System.ComponentModel.INotifyPropertyChanged {

        private string keyField;

        private string messageField;

        private ValidationResult[] nestedValidationResultsField;

        private string tagField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
                this.RaisePropertyChanged("key");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
                this.RaisePropertyChanged("message");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=2)]
        public ValidationResult[] nestedValidationResults {
            get {
                return this.nestedValidationResultsField;
            }
            set {
                this.nestedValidationResultsField = value;
                this.RaisePropertyChanged("nestedValidationResults");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
                this.RaisePropertyChanged("tag");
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
}
