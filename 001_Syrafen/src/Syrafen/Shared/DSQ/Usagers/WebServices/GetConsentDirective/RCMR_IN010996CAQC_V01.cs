namespace Syrafen.Shared.DSQ.Usagers.WebServices.GetConsentDirective {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:hl7-org:v3")]
    public partial class RCMR_IN010996CAQC_V01 : RCMR_IN010996CAQC_V01MCCI_MT002100CAMessage {
        
        private string iTSVersionField;
        
        public RCMR_IN010996CAQC_V01() {
            this.iTSVersionField = "XML_1.0";
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ITSVersion {
            get {
                return this.iTSVersionField;
            }
            set {
                this.iTSVersionField = value;
            }
        }
    }
}
