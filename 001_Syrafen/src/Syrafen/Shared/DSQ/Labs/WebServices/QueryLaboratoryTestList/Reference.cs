namespace Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestList {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MCCI_MT002300CA.Device1", Namespace="urn:hl7-org:v3")]
    public class MCCI_MT002300CADevice1 {
        [System.Xml.Serialization.XmlElementAttribute("realmCode", Order=0)]
        public CS[] realmCode {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public II typeId {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("templateId", Order=2)]
        public II[] templateId {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public II id {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public ST name {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public ST desc {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public IVL_TS existenceTime {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public ST manufacturerModelName {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public ST softwareName {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public MCCI_MT002300CAAgent agent {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public NullFlavor nullFlavor {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nullFlavorSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EntityClassDevice classCode {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool classCodeSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string determinerCode {
            get;
            set;
        }
        
        public MCCI_MT002300CADevice1() {
            this.classCode = EntityClassDevice.DEV;
            this.determinerCode = "INSTANCE";
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MCCI_MT002300CA.Device3", Namespace="urn:hl7-org:v3")]
    public class MCCI_MT002300CADevice3 {
        [System.Xml.Serialization.XmlElementAttribute("realmCode", Order=0)]
        public CS[] realmCode {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public II typeId {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("templateId", Order=2)]
        public II[] templateId {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public II id {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public NullFlavor nullFlavor {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nullFlavorSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EntityClassDevice classCode {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool classCodeSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string determinerCode {
            get;
            set;
        }
        
        public MCCI_MT002300CADevice3() {
            this.classCode = EntityClassDevice.DEV;
            this.determinerCode = "INSTANCE";
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MCCI_MT002300CA.Organization2", Namespace="urn:hl7-org:v3")]
    public class MCCI_MT002300CAOrganization2 {
        [System.Xml.Serialization.XmlElementAttribute("realmCode", Order=0)]
        public CS[] realmCode {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public II typeId {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("templateId", Order=2)]
        public II[] templateId {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public II id {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public NullFlavor nullFlavor {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nullFlavorSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string classCode {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string determinerCode {
            get;
            set;
        }
        
        public MCCI_MT002300CAOrganization2() {
            this.classCode = "ORG";
            this.determinerCode = "INSTANCE";
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MCCI_MT002300CA.Device2", Namespace="urn:hl7-org:v3")]
    public class MCCI_MT002300CADevice2 {
        [System.Xml.Serialization.XmlElementAttribute("realmCode", Order=0)]
        public CS[] realmCode {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public II typeId {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("templateId", Order=2)]
        public II[] templateId {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public II id {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public ST name {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public MCCI_MT002300CAAgent2 agent {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public NullFlavor nullFlavor {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nullFlavorSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EntityClassDevice classCode {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool classCodeSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string determinerCode {
            get;
            set;
        }
        
        public MCCI_MT002300CADevice2() {
            this.classCode = EntityClassDevice.DEV;
            this.determinerCode = "INSTANCE";
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MCCI_MT002300CA.Receiver", Namespace="urn:hl7-org:v3")]
    public class MCCI_MT002300CAReceiver {
        [System.Xml.Serialization.XmlElementAttribute("realmCode", Order=0)]
        public CS[] realmCode {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public II typeId {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("templateId", Order=2)]
        public II[] templateId {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public TEL telecom {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public MCCI_MT002300CADevice2 device {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public NullFlavor nullFlavor {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nullFlavorSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CommunicationFunctionType typeCode {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeCodeSpecified {
            get;
            set;
        }
        
        public MCCI_MT002300CAReceiver() {
            this.typeCode = CommunicationFunctionType.RCV;
        }
    }
}
