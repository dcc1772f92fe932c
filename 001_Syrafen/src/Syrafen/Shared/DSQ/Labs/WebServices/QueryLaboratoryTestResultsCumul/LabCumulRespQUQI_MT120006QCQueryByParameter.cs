namespace Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestResultsCumul {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LabCumulResp.QUQI_MT120006QC.QueryByParameter", Namespace="urn:dsq-gouv-qc-ca:src-lab")]
    public class LabCumulRespQUQI_MT120006QCQueryByParameter : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CS[] realmCodeField;
        
        private II typeIdField;
        
        private II[] templateIdField;
        
        private II queryIdField;
        
        private CS responseModalityCodeField;
        
        private INT initialQuantityField;
        
        private CV initialQuantityCodeField;
        
        private QUQI_MT120006QCSortControl[] sortControlField;
        
        private POLB_MT310000CAParameterList parameterListField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("realmCode", Namespace="urn:hl7-org:v3", Order=0)]
        public CS[] realmCode {
            get {
                return this.realmCodeField;
            }
            set {
                this.realmCodeField = value;
                RaisePropertyChanged("realmCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="urn:hl7-org:v3", Order=1)]
        public II typeId {
            get {
                return this.typeIdField;
            }
            set {
                this.typeIdField = value;
                RaisePropertyChanged("typeId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("templateId", Namespace="urn:hl7-org:v3", Order=2)]
        public II[] templateId {
            get {
                return this.templateIdField;
            }
            set {
                this.templateIdField = value;
                RaisePropertyChanged("templateId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public II queryId {
            get {
                return this.queryIdField;
            }
            set {
                this.queryIdField = value;
                RaisePropertyChanged("queryId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public CS responseModalityCode {
            get {
                return this.responseModalityCodeField;
            }
            set {
                this.responseModalityCodeField = value;
                RaisePropertyChanged("responseModalityCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public INT initialQuantity {
            get {
                return this.initialQuantityField;
            }
            set {
                this.initialQuantityField = value;
                RaisePropertyChanged("initialQuantity");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public CV initialQuantityCode {
            get {
                return this.initialQuantityCodeField;
            }
            set {
                this.initialQuantityCodeField = value;
                RaisePropertyChanged("initialQuantityCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("sortControl", IsNullable=true, Order=7)]
        public QUQI_MT120006QCSortControl[] sortControl {
            get {
                return this.sortControlField;
            }
            set {
                this.sortControlField = value;
                RaisePropertyChanged("sortControl");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public POLB_MT310000CAParameterList parameterList {
            get {
                return this.parameterListField;
            }
            set {
                this.parameterListField = value;
                RaisePropertyChanged("parameterList");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
