namespace Syrafen.Shared.DSQ.Usagers.WebServices.GetConsentDirective {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ANYnonmixed))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BIN))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ED))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ST))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EN))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PN))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CD))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CE))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CV))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CR))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(II))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QTY))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IVL_TS))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public abstract partial class ANY {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CD))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CE))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CV))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CR))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(II))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QTY))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IVL_TS))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public abstract partial class ANYnonmixed : ANY {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ED))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ST))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public abstract partial class BIN : ANY {
        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ST))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class ED : BIN {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ENXP))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(enfamily))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(engiven))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class ST : ED {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(enfamily))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(engiven))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class ENXP : ST {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string partType { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="en.family", Namespace="urn:hl7-org:v3")]
    public partial class enfamily : ENXP {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="en.given", Namespace="urn:hl7-org:v3")]
    public partial class engiven : ENXP {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PN))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class EN : ANY {
        [System.Xml.Serialization.XmlElementAttribute("family", typeof(enfamily), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("given", typeof(engiven), Order=0)]
        public ENXP[] Items { get; set; }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class PN : EN {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class II : ANYnonmixed {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string root { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string extension { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool displayable { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool displayableSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public IIUse use { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool useSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IVXB_TS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SXCM_TS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IVL_TS))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public abstract partial class QTY : ANYnonmixed {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IVXB_TS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SXCM_TS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IVL_TS))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class TS : QTY {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class IVXB_TS : TS {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IVL_TS))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class SXCM_TS : TS {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class IVL_TS : SXCM_TS {
        [System.Xml.Serialization.XmlElementAttribute("low", typeof(IVXB_TS), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("high", typeof(IVXB_TS), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("center", typeof(TS), Order=0)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public QTY[] Items { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName", Order=1)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType3[] ItemsElementName { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3", IncludeInSchema=false)]
    public enum ItemsChoiceType3 {
        center,
        high,
        low,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public enum IIUse {
        BUS,
        VER,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public enum CommunicationFunctionType {
        RCV,
        RSP,
        SND,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class CR : ANYnonmixed {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class BXIT_CD : CD {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class SXCM_CD : CD {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class HXIT_CE : CE {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class PQR : CV {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class CO : CV {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MCCI_MT002100CA.Receiver", Namespace="urn:hl7-org:v3")]
    public partial class MCCI_MT002100CAReceiver {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public MCCI_MT002100CADevice2 device { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CommunicationFunctionType typeCode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeCodeSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MCCI_MT002100CA.Device2", Namespace="urn:hl7-org:v3")]
    public partial class MCCI_MT002100CADevice2 {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string classCode { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string determinerCode { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MCCI_MT002100CA.RespondTo", Namespace="urn:hl7-org:v3")]
    public partial class MCCI_MT002100CARespondTo {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MCCI_MT002100CA.Sender", Namespace="urn:hl7-org:v3")]
    public partial class MCCI_MT002100CASender {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public MCCI_MT002100CADevice1 device { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CommunicationFunctionType typeCode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeCodeSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MCCI_MT002100CA.Device1", Namespace="urn:hl7-org:v3")]
    public partial class MCCI_MT002100CADevice1 {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II id { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ST name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string classCode { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string determinerCode { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="RCMR_IN010996CAQC_V01.QUQI_MT020000CAQC_V01.ControlActEvent", Namespace="urn:hl7-org:v3")]
    public partial class RCMR_IN010996CAQC_V01QUQI_MT020000CAQC_V01ControlActEvent {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II id { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CV code { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public CS statusCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public QUQI_MT020000CAQC_V01RecordTarget recordTarget { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public QUQI_MT020000CAQC_V01Author author { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public QUQI_MT020000CAQC_V01Location location { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public RCMR_IN010996CAQC_V01QUQI_MT020000CAQC_V01QueryByParameter queryByParameter { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string classCode { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string moodCode { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="QUQI_MT020000CAQC_V01.RecordTarget", Namespace="urn:hl7-org:v3")]
    public partial class QUQI_MT020000CAQC_V01RecordTarget {
        [System.Xml.Serialization.XmlElementAttribute("patient", typeof(COCT_MT050202CAQC_V01Patient), Order=0)]
        public object Item { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="COCT_MT050202CAQC_V01.Patient", Namespace="urn:hl7-org:v3")]
    public partial class COCT_MT050202CAQC_V01Patient {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II id { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public COCT_MT050202CAQC_V01Person patientPerson { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="COCT_MT050202CAQC_V01.Person", Namespace="urn:hl7-org:v3")]
    public partial class COCT_MT050202CAQC_V01Person {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PN name { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="QUQI_MT020000CAQC_V01.Author", Namespace="urn:hl7-org:v3")]
    public partial class QUQI_MT020000CAQC_V01Author {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TS time { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("assignedEntity", typeof(COCT_MT090102CAAssignedEntity), Order=1)]
        public object Item { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="COCT_MT090102CA.AssignedEntity", Namespace="urn:hl7-org:v3")]
    public partial class COCT_MT090102CAAssignedEntity {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II id { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public COCT_MT090102CAPerson assignedPerson { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string classCode { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="COCT_MT090102CA.Person", Namespace="urn:hl7-org:v3")]
    public partial class COCT_MT090102CAPerson {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PN name { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public COCT_MT090102CAHealthCareProvider asHealthCareProvider { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="COCT_MT090102CA.HealthCareProvider", Namespace="urn:hl7-org:v3")]
    public partial class COCT_MT090102CAHealthCareProvider {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II id { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="QUQI_MT020000CAQC_V01.Location", Namespace="urn:hl7-org:v3")]
    public partial class QUQI_MT020000CAQC_V01Location {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public COCT_MT240002CAServiceDeliveryLocation serviceDeliveryLocation { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="COCT_MT240002CA.ServiceDeliveryLocation", Namespace="urn:hl7-org:v3")]
    public partial class COCT_MT240002CAServiceDeliveryLocation {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II id { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public COCT_MT240002CAPlace location { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="COCT_MT240002CA.Place", Namespace="urn:hl7-org:v3")]
    public partial class COCT_MT240002CAPlace {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ST name { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="RCMR_IN010996CAQC_V01.QUQI_MT020000CAQC_V01.QueryByParameter", Namespace="urn:hl7-org:v3")]
    public partial class RCMR_IN010996CAQC_V01QUQI_MT020000CAQC_V01QueryByParameter {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II queryId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public RCMR_MT010996CAQC_V01ParameterList parameterList { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="RCMR_MT010996CAQC_V01.ParameterList", Namespace="urn:hl7-org:v3")]
    public partial class RCMR_MT010996CAQC_V01ParameterList {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public RCMR_MT010996CAQC_V01ClientID clientID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CV code { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public IVL_TS effectiveTime { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="RCMR_MT010996CAQC_V01.ClientID", Namespace="urn:hl7-org:v3")]
    public partial class RCMR_MT010996CAQC_V01ClientID {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II value { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:hl7-org:v3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:hl7-org:v3", IsNullable=false)]
    public partial class RCMR_IN010997CAQC_V01 : RCMR_IN010997CAQC_V01MCCI_MT002300CAMessage {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ITSVersion { get; set; }

        public RCMR_IN010997CAQC_V01() {
            this.ITSVersion = "XML_1.0";
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="RCMR_IN010997CAQC_V01.MCCI_MT002300CA.Message", Namespace="urn:hl7-org:v3")]
    public partial class RCMR_IN010997CAQC_V01MCCI_MT002300CAMessage {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II id { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TS creationTime { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public II interactionId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public RCMR_IN010997CAQC_V01QUQI_MT120001CAQC_V01ControlActEvent controlActEvent { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="RCMR_IN010997CAQC_V01.QUQI_MT120001CAQC_V01.ControlActEvent", Namespace="urn:hl7-org:v3")]
    public partial class RCMR_IN010997CAQC_V01QUQI_MT120001CAQC_V01ControlActEvent {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public RCMR_IN010997CAQC_V01QUQI_MT120001CAQC_V01Subject2 subject { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="RCMR_IN010997CAQC_V01.QUQI_MT120001CAQC_V01.Subject2", Namespace="urn:hl7-org:v3")]
    public partial class RCMR_IN010997CAQC_V01QUQI_MT120001CAQC_V01Subject2 {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public COCT_MT470002CAQC_V01ConsentEvent consentEvent { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="COCT_MT470002CAQC_V01.ConsentEvent", Namespace="urn:hl7-org:v3")]
    public partial class COCT_MT470002CAQC_V01ConsentEvent {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public IVL_TS effectiveTime { get; set; }
    }
}
