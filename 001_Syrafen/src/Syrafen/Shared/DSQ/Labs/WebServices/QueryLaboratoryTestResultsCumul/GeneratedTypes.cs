namespace Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestResultsCumul {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public enum NullFlavor {
        NI,
        NA,
        UNK,
        ASKU,
        NAV,
        NASK,
        MSK,
        OTH,
        PINF,
        NINF,
        TRC,
        NP,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BIN))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ED))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ST))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CD))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CE))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CV))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(II))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QTY))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(INT))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PQ))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IVL_TS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EN))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PN))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TEL))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public abstract class ANY {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public NullFlavor nullFlavor { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nullFlavorSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ED))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ST))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public abstract class BIN : ANY {
        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ST))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public class ED : BIN {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ENXP))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(enfamily))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(engiven))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public class ST : ED {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(enfamily))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(engiven))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public class ENXP : ST {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="en.family", Namespace="urn:hl7-org:v3")]
    public class enfamily : ENXP {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="en.given", Namespace="urn:hl7-org:v3")]
    public class engiven : ENXP {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PN))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public class EN : ANY {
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
    public class PN : EN {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CE))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CV))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CS))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public class CD : ANY {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ED originalText { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string code { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeSystem { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string displayName { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CV))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CS))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public class CE : CD {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CS))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public class CV : CE {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public class CS : CV {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public class II : ANY {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string root { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string extension { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool displayable { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool displayableSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string use { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public class TEL : ANY {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(INT))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PQ))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IVXB_TS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SXCM_TS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IVL_TS))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public abstract class QTY : ANY {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public class INT : QTY {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public class PQ : QTY {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string unit { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IVXB_TS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SXCM_TS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IVL_TS))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public class TS : QTY {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public class IVXB_TS : TS {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IVL_TS))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public class SXCM_TS : TS {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public class IVL_TS : SXCM_TS {
        [System.Xml.Serialization.XmlElementAttribute("low", typeof(IVXB_TS), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("high", typeof(IVXB_TS), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("center", typeof(TS), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("width", typeof(PQ), Order=0)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public QTY[] Items { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName", Order=1)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType3[] ItemsElementName { get; set; }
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public enum ActClassControlAct {
        CACT,
        ACTN,
        INFO,
        STC,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public enum EntityClassDevice {
        DEV,
        CER,
        MODDV,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public enum ContextControl {
        AN,
        AP,
        ON,
        OP,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3", IncludeInSchema=false)]
    public enum ItemsChoiceType3 {
        center,
        high,
        low,
        width,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:hl7-org:v3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:hl7-org:v3", IsNullable=false)]
    public class POLB_IN354000QC : POLB_IN354000QCMCCI_MT002100CAMessage {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ITSVersion { get; set; }

        public POLB_IN354000QC() {
            this.ITSVersion = "XML_1.0";
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="POLB_IN354000QC.MCCI_MT002100CA.Message", Namespace="urn:hl7-org:v3")]
    public class POLB_IN354000QCMCCI_MT002100CAMessage {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II id { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TS creationTime { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public CS responseModeCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public CS versionCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public II interactionId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("profileId", Order=5)]
        public II[] profileId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public CS processingCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public CS processingModeCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public CS acceptAckCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public MCCI_MT002100CAReceiver receiver { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public MCCI_MT002100CASender sender { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public POLB_IN354000QCQUQI_MT020000QCControlActEvent controlActEvent { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MCCI_MT002100CA.Receiver", Namespace="urn:hl7-org:v3")]
    public class MCCI_MT002100CAReceiver {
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
    public class MCCI_MT002100CADevice2 {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EntityClassDevice classCode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool classCodeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string determinerCode { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MCCI_MT002100CA.Sender", Namespace="urn:hl7-org:v3")]
    public class MCCI_MT002100CASender {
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
    public class MCCI_MT002100CADevice1 {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II id { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ST name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EntityClassDevice classCode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool classCodeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string determinerCode { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="POLB_IN354000QC.QUQI_MT020000QC.ControlActEvent", Namespace="urn:hl7-org:v3")]
    public class POLB_IN354000QCQUQI_MT020000QCControlActEvent {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II id { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CV code { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public CS statusCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public QUQI_MT020000QCRecordTarget recordTarget { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public QUQI_MT020000QCAuthor author { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public QUQI_MT020000QCLocation location { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public POLB_IN354000QCQUQI_MT020000QCQueryByParameter queryByParameter { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ActClassControlAct classCode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool classCodeSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="COCT_MT050202CA.Patient", Namespace="urn:hl7-org:v3")]
    public class COCT_MT050202CAPatient {
        [System.Xml.Serialization.XmlElementAttribute("id", Order=0)]
        public II[] id { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public COCT_MT050202CAPerson patientPerson { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="COCT_MT050202CA.Person", Namespace="urn:hl7-org:v3")]
    public class COCT_MT050202CAPerson {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PN name { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CV administrativeGenderCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public TS birthTime { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="COCT_MT050207CA.Patient", Namespace="urn:hl7-org:v3")]
    public class COCT_MT050207CAPatient {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="COCT_MT050201CA.Patient", Namespace="urn:hl7-org:v3")]
    public class COCT_MT050201CAPatient {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="COCT_MT090102CA.AssignedEntity", Namespace="urn:hl7-org:v3")]
    public class COCT_MT090102CAAssignedEntity {
        [System.Xml.Serialization.XmlElementAttribute("id", Order=0)]
        public II[] id { get; set; }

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
    public class COCT_MT090102CAPerson {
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
    public class COCT_MT090102CAHealthCareProvider {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II id { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="COCT_MT090502CA.AssignedEntity", Namespace="urn:hl7-org:v3")]
    public class COCT_MT090502CAAssignedEntity {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="QUQI_MT020000QC.Location", Namespace="urn:hl7-org:v3")]
    public class QUQI_MT020000QCLocation {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public COCT_MT240002CAServiceDeliveryLocation serviceDeliveryLocation { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="COCT_MT240002CA.ServiceDeliveryLocation", Namespace="urn:hl7-org:v3")]
    public class COCT_MT240002CAServiceDeliveryLocation {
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
    public class COCT_MT240002CAPlace {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ST name { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="POLB_IN354000QC.QUQI_MT020000QC.QueryByParameter", Namespace="urn:hl7-org:v3")]
    public class POLB_IN354000QCQUQI_MT020000QCQueryByParameter {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II queryId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public INT initialQuantity { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public CV initialQuantityCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("sortControl", Order=3)]
        public QUQI_MT020000QCSortControl[] sortControl { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public POLB_MT310000CAParameterList parameterList { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="QUQI_MT020000QC.SortControl", Namespace="urn:hl7-org:v3")]
    public class QUQI_MT020000QCSortControl {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public INT sequenceNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ST elementName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public CS directionCode { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="POLB_MT310000CA.PatientID", Namespace="urn:hl7-org:v3")]
    public class POLB_MT310000CAPatientID {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II value { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="POLB_MT310000CA.SpecimenCollectedDateTimeRange", Namespace="urn:hl7-org:v3")]
    public class POLB_MT310000CASpecimenCollectedDateTimeRange {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public IVL_TS value { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="POLB_MT310000CA.OrderTestCode", Namespace="urn:hl7-org:v3")]
    public class POLB_MT310000CAOrderTestCode {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CD value { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="POLB_MT310000CA.BatteryIdentifier", Namespace="urn:hl7-org:v3")]
    public class POLB_MT310000CABatteryIdentifier {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="POLB_MT310000CA.IncludeHistoryIndicator", Namespace="urn:hl7-org:v3")]
    public class POLB_MT310000CAIncludeHistoryIndicator {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="POLB_MT310000CA.IncludeNullifiedIndicator", Namespace="urn:hl7-org:v3")]
    public class POLB_MT310000CAIncludeNullifiedIndicator {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="POLB_MT310000CA.ObservationAvailabilityDateTimeRange", Namespace="urn:hl7-org:v3")]
    public class POLB_MT310000CAObservationAvailabilityDateTimeRange {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="POLB_MT310000CA.ObservationCode", Namespace="urn:hl7-org:v3")]
    public class POLB_MT310000CAObservationCode {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="POLB_MT310000CA.ObservationDateTime", Namespace="urn:hl7-org:v3")]
    public class POLB_MT310000CAObservationDateTime {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="POLB_MT310000CA.ObservationIdentifier", Namespace="urn:hl7-org:v3")]
    public class POLB_MT310000CAObservationIdentifier {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="POLB_MT310000CA.ObservationReportIdentifier", Namespace="urn:hl7-org:v3")]
    public class POLB_MT310000CAObservationReportIdentifier {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="POLB_MT310000CA.PatientDateofBirth", Namespace="urn:hl7-org:v3")]
    public class POLB_MT310000CAPatientDateofBirth {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="POLB_MT310000CA.PatientGender", Namespace="urn:hl7-org:v3")]
    public class POLB_MT310000CAPatientGender {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="POLB_MT310000CA.PatientName", Namespace="urn:hl7-org:v3")]
    public class POLB_MT310000CAPatientName {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="POLB_MT310000CA.SpecimenReceivedDateTimeRange", Namespace="urn:hl7-org:v3")]
    public class POLB_MT310000CASpecimenReceivedDateTimeRange {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:hl7-org:v3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:hl7-org:v3", IsNullable=false)]
    public class POLB_IN354000QCResponse {
        [System.Xml.Serialization.XmlElementAttribute("LabCumulResp", typeof(LabCumulResp), Namespace="urn:dsq-gouv-qc-ca:src-lab", Order=0)]
        public LabCumulResp Item { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:dsq-gouv-qc-ca:src-lab")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:dsq-gouv-qc-ca:src-lab", IsNullable=false)]
    public class LabCumulResp {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public LabCumulRespQUQI_MT120006QCControlActEvent controlActEvent { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LabCumulResp.QUQI_MT120006QC.ControlActEvent", Namespace="urn:dsq-gouv-qc-ca:src-lab")]
    public class LabCumulRespQUQI_MT120006QCControlActEvent {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public QUQI_MT120006QCQueryAck queryAck { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public LabCumulRespQUQI_MT120006QCQueryByParameter queryByParameter { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("subject", Order=2)]
        public LabCumulRespSubject[] subject { get; set; }
    }

    /// <summary>
    /// One cumulative result of the reply. The reply schema of the results is not in this code: its elements are named
    /// after the fields that BilbyObject hands on (DsqLaboratoryTestResultCumul).
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LabCumulResp.Subject", Namespace="urn:dsq-gouv-qc-ca:src-lab")]
    public class LabCumulRespSubject {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public LabCumulRespResult result { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LabCumulResp.Result", Namespace="urn:dsq-gouv-qc-ca:src-lab")]
    public class LabCumulRespResult {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II orderId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CD orderTestCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ST laboratory { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public CD subCategory { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public CD material { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public TS effectiveTime { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public ST chapterName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public ST chapterSortKey { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public ST resultSortKey { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public CD code { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public CD translation { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public ANY value { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public PQ rangeLow { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public PQ rangeHigh { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public ST rangeText { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="QUQI_MT120006QC.QueryAck", Namespace="urn:hl7-org:v3")]
    public class QUQI_MT120006QCQueryAck {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public INT resultTotalQuantity { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public INT resultCurrentQuantity { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public INT resultRemainingQuantity { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="QUQI_MT120006QC.SortControl", Namespace="urn:hl7-org:v3")]
    public class QUQI_MT120006QCSortControl {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MCCI_MT002300CA.AcknowledgementDetail", Namespace="urn:hl7-org:v3")]
    public class MCCI_MT002300CAAcknowledgementDetail {
    }
}
