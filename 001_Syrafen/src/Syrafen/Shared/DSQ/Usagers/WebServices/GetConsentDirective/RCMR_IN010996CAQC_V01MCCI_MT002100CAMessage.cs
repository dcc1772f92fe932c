namespace Syrafen.Shared.DSQ.Usagers.WebServices.GetConsentDirective {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="RCMR_IN010996CAQC_V01.MCCI_MT002100CA.Message", Namespace="urn:hl7-org:v3")]
    public partial class RCMR_IN010996CAQC_V01MCCI_MT002100CAMessage {
        
        private CS[] realmCodeField;
        
        private II typeIdField;
        
        private II[] templateIdField;
        
        private II idField;
        
        private TS creationTimeField;
        
        private ST securityTextField;
        
        private CS responseModeCodeField;
        
        private CS versionCodeField;
        
        private II interactionIdField;
        
        private II[] profileIdField;
        
        private CS processingCodeField;
        
        private CS processingModeCodeField;
        
        private CS acceptAckCodeField;
        
        private MCCI_MT002100CAReceiver receiverField;
        
        private MCCI_MT002100CARespondTo respondToField;
        
        private MCCI_MT002100CASender senderField;
        
        private RCMR_IN010996CAQC_V01QUQI_MT020000CAQC_V01ControlActEvent controlActEventField;
        
        private string nullFlavorField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("realmCode", Order=0)]
        public CS[] realmCode {
            get {
                return this.realmCodeField;
            }
            set {
                this.realmCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public II typeId {
            get {
                return this.typeIdField;
            }
            set {
                this.typeIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("templateId", Order=2)]
        public II[] templateId {
            get {
                return this.templateIdField;
            }
            set {
                this.templateIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public II id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public TS creationTime {
            get {
                return this.creationTimeField;
            }
            set {
                this.creationTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public ST securityText {
            get {
                return this.securityTextField;
            }
            set {
                this.securityTextField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public CS responseModeCode {
            get {
                return this.responseModeCodeField;
            }
            set {
                this.responseModeCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public CS versionCode {
            get {
                return this.versionCodeField;
            }
            set {
                this.versionCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public II interactionId {
            get {
                return this.interactionIdField;
            }
            set {
                this.interactionIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("profileId", Order=9)]
        public II[] profileId {
            get {
                return this.profileIdField;
            }
            set {
                this.profileIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public CS processingCode {
            get {
                return this.processingCodeField;
            }
            set {
                this.processingCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public CS processingModeCode {
            get {
                return this.processingModeCodeField;
            }
            set {
                this.processingModeCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public CS acceptAckCode {
            get {
                return this.acceptAckCodeField;
            }
            set {
                this.acceptAckCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public MCCI_MT002100CAReceiver receiver {
            get {
                return this.receiverField;
            }
            set {
                this.receiverField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public MCCI_MT002100CARespondTo respondTo {
            get {
                return this.respondToField;
            }
            set {
                this.respondToField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public MCCI_MT002100CASender sender {
            get {
                return this.senderField;
            }
            set {
                this.senderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public RCMR_IN010996CAQC_V01QUQI_MT020000CAQC_V01ControlActEvent controlActEvent {
            get {
                return this.controlActEventField;
            }
            set {
                this.controlActEventField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nullFlavor {
            get {
                return this.nullFlavorField;
            }
            set {
                this.nullFlavorField = value;
            }
        }
    }
}
